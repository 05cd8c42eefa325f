/*
 * Keeps a global day-cycle offset that grows each frame; a fractional part between 0.22 and 0.8
 * counts as day.
 */
using UnityEngine;

public class SkyGeneralManager : MonoBehaviour {

	public static float generalOffset;
	public static float offsetSpeed = .02f;

	void Start () {
		generalOffset = 0.0f;
	}

	void Update () {
		generalOffset += Time.deltaTime * offsetSpeed;
	}

	public static bool isDay{
		get{
			return(generalOffset%1 > .22f && generalOffset%1 < .8f);
		}
	}
}
