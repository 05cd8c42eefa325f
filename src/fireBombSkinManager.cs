/*
 * Pulses the renderer's _OutlineColor between white and red by moving shifter up and down at
 * colorChangeSpeed per second.
 */
using UnityEngine;

public class fireBombSkinManager : MonoBehaviour {
	public float colorChangeSpeed;
	private Renderer rend;
	private float shifter;
	private bool isGrowing;

	void Start () {
		rend = GetComponent<Renderer>();
		shifter=0;
		isGrowing=true;


	}

	void Update () {

		if(isGrowing){
			shifter+=Time.deltaTime*colorChangeSpeed;

		}
		else{
			shifter-=Time.deltaTime*colorChangeSpeed;
		}

		// The direction flips only after shifter has passed 0 or 1, so it overshoots slightly;
		// Color.Lerp clamps that overshoot.
		if(shifter>1 || shifter <0){
			this.isGrowing=!this.isGrowing;
		}


		rend.material.SetColor("_OutlineColor", Color.Lerp(Color.white, Color.red, shifter));

	
	}
}
