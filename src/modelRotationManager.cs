/*
 * Spins its object about the vertical axis by the horizontal swipe each frame. After release, the
 * last swipe speed carries on, multiplied by inertialPersistence every frame, until it drops below
 * 0.1.
 */
using UnityEngine;

public class modelRotationManager : MonoBehaviour {

	public CatchSwipe inputSource;
	private float inertia;
	public float rotationSensibility = 1;
	public float inertialPersistence = .9f;
	// Update is called once per frame
	void Update () {
		// The rotation uses last frame's inertia, which is refreshed on the next line.
		this.transform.Rotate(0, (Mathf.Abs(inputSource.NetSwipe.x) > 0)? inputSource.NetSwipe.x * rotationSensibility : inertia, 0);
		inertia = (Mathf.Abs(inputSource.NetSwipe.x) > 0)? inputSource.NetSwipe.x * rotationSensibility : inertialPersistence * inertia;
		if(Mathf.Abs(inertia)<.1f)inertia=0;
	   }
}
