/*
 * pause saves the current timeScale and sets it to zero; unpause restores it, and both rescale
 * fixedDeltaTime from a 0.02 base.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {
	private float timescale;

	public void pause(){
		this.timescale = Time.timeScale;
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}

	public void unpause(){
		Time.timeScale = this.timescale;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
}
