/*
 * Points the attached canvas at the main camera when the object wakes.
 */
using UnityEngine;

public class setCamera : MonoBehaviour {

	public void Awake(){
		GetComponent<Canvas> ().worldCamera = Camera.main;
	}
}
