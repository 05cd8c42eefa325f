/*
 * Moves this object between three preset local positions that match AlleyDataHolder's intended
 * zoom level. On enable it snaps straight to the preset for the current zoom. Whenever the zoom
 * changes afterwards, it restarts an InterpolationHelper from the current position. Each frame it
 * then points the helper's end value at the new preset and applies the helper's current value
 * until the helper reports it is over.
 */
using UnityEngine;

public class OnLaneScoreGuiManager : MonoBehaviour {

    private AlleyDataHolder.zoomLevel lastZoom;
    [SerializeField]
    private InterpolationHelper interpolation;

    [SerializeField]
    private Vector3 minZoomPos = new Vector3(40f, 2.5f, -3f);
    [SerializeField]
    private Vector3 medZoomPos = new Vector3(51f, 2.5f, -3f);
    [SerializeField]
    private Vector3 maxZoomPos = new Vector3(62f, 2.5f, -3f);

	public void OnEnable () {
        Reset();
        switch (AlleyDataHolder.instance.intendedZoom)
        {
            case AlleyDataHolder.zoomLevel.min :
                this.transform.localPosition = minZoomPos;
                break;
            case AlleyDataHolder.zoomLevel.med:
                 this.transform.localPosition = medZoomPos;
                break;
            case AlleyDataHolder.zoomLevel.max:
                 this.transform.localPosition = maxZoomPos;
                break;
        }
	}

    void Update()
    {
        if (lastZoom != AlleyDataHolder.instance.intendedZoom)
        {
            Reset();
        }

        interpolation.updateTime();
        interpolation.printDebug();
        updatePosition();
        // Recorded after the update so the next frame can detect a zoom change.
        lastZoom = AlleyDataHolder.instance.intendedZoom;          
    }

    private void Reset()
    {
        interpolation.Reset();
        // Start and end both equal the current position, so nothing moves until updatePosition
        // sets the new end value.
        interpolation.startValue = this.transform.localPosition;
        interpolation.endValue = this.transform.localPosition;
        
    }

    private void updatePosition()
    {
        if (!interpolation.isOver)
        {
            switch (AlleyDataHolder.instance.intendedZoom)
            {
                case AlleyDataHolder.zoomLevel.min:
                    interpolation.endValue = minZoomPos;
                    break;
                case AlleyDataHolder.zoomLevel.med:
                    interpolation.endValue = medZoomPos;
                    break;
                case AlleyDataHolder.zoomLevel.max:
                    interpolation.endValue = maxZoomPos;
                    break;
            }
            this.transform.localPosition = interpolation.CurrentValue;
        }
        
        
    }
	
}
