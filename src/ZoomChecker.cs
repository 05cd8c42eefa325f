/*
 * Each frame writes the zoom level for the current lane count into AlleyDataHolder: up to 3 lanes
 * gives min, 4 to 5 gives med, and more gives max.
 */
using UnityEngine;

public class ZoomChecker : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		AlleyDataHolder.instance.intendedZoom = getIntendedZoomForPresentCondition ();
	}

	private AlleyDataHolder.zoomLevel getIntendedZoomForPresentCondition(){

		if (AlleyDataHolder.currentLanes <= 3) {
			return AlleyDataHolder.zoomLevel.min;
		} else if (AlleyDataHolder.currentLanes <= 5) {
			return AlleyDataHolder.zoomLevel.med;
		} 

		return AlleyDataHolder.zoomLevel.max;
	}
}
