/*
 * Clears the lane sections of the pooled row before the base deactivation runs.
 */
using UnityEngine;

public class RowPoolingIntegration : BasicPoolIntegration{
	public override void Deactivate ()
	{
		linkedObj.GetComponentInChildren<LaneManager>().nukeLaneSections();
		base.Deactivate ();
	}
}
