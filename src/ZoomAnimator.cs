/*
 * Moves the main camera toward the position and orthographic size set for the zoom level requested
 * in AlleyDataHolder. Each inspector entry maps a zoom level to a target transform and size. When
 * the requested level changes, the camera's current size and position are captured and a linear
 * blend restarts, reaching the target after 1/interpolationSpeed seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ZoomAnimator : MonoBehaviour {
	[Serializable]
	public class ZoomLevelTransfomrCouple{
		public AlleyDataHolder.zoomLevel zoom;
		public Transform target;
		public float cameraSize;
	}

	public List <ZoomLevelTransfomrCouple> positions = new List<ZoomLevelTransfomrCouple>();
	Dictionary <AlleyDataHolder.zoomLevel, ZoomLevelTransfomrCouple> positionDict = new Dictionary<AlleyDataHolder.zoomLevel, ZoomLevelTransfomrCouple>();
	public float interpolationSpeed = 1f;
    private AlleyDataHolder.zoomLevel lastTargetZoom;

	private float lastChangeSize;
	private Vector3 lastChangeTransform;
    public AlleyDataHolder.zoomLevel initialZoomLevel;
    private float interpolationFactor;

	public void Awake(){
		foreach (ZoomLevelTransfomrCouple z in positions) {
			// Dictionary.Add throws on a duplicate key, so each zoom level may appear only once in
			// the list.
			positionDict.Add (z.zoom, z);	
		}
			
        lastTargetZoom = initialZoomLevel;
        // Starting at 1 means no blend runs until the requested level differs from
        // initialZoomLevel.
        interpolationFactor  = 1;
	}
	
	void Update () {
		AlleyDataHolder.zoomLevel target = AlleyDataHolder.instance.intendedZoom;

		if (lastTargetZoom != target) {
            lastTargetZoom = target;
            lastChangeSize = Camera.main.orthographicSize;
            lastChangeTransform = Camera.main.transform.position;
            interpolationFactor = 0;
		}

        if (interpolationFactor < 1)
        {
            interpolationFactor = Mathf.Clamp01(interpolationFactor + interpolationSpeed* Time.deltaTime);
            // Blends from the captured values, e.g. size 5 toward 8 at factor 0.5 gives 6.5; the
            // indexer throws if the target level has no entry.
            Camera.main.orthographicSize = lastChangeSize * (1 - interpolationFactor) + interpolationFactor * positionDict[target].cameraSize;
            Camera.main.transform.position = lastChangeTransform * (1-interpolationFactor) + interpolationFactor*(positionDict[target].target.position);
        }
	}
}
