/*
 * Scrolls the sky texture with the shared day-cycle offset and swaps between stars by night and
 * three cloud systems by day, reading day or night each frame from SkyGeneralManager.
 */
using UnityEngine;

public class SkyManager : MonoBehaviour {

	[SerializeField] private Renderer rend;
	[SerializeField] private GameObject cloud1;
	[SerializeField] private GameObject cloud2;
	[SerializeField] private GameObject cloud3;
	[SerializeField] private GameObject stars;

	private float DayDuration;

	void Start () {

		// One full cycle of the offset takes 1/offsetSpeed seconds, e.g. 50 seconds at the default
		// 0.02, so each particle lives half a cycle.
		DayDuration = 1 / SkyGeneralManager.offsetSpeed ;
		stars.GetComponent<ParticleSystem>().startLifetime= DayDuration/2;
		cloud1.GetComponent<ParticleSystem>().startLifetime= DayDuration/2; 
		cloud2.GetComponent<ParticleSystem>().startLifetime= DayDuration/2; 
		cloud3.GetComponent<ParticleSystem>().startLifetime= DayDuration/2;
	}

	void Update () {

		rend.material.mainTextureOffset = new Vector2(SkyGeneralManager.generalOffset, 0);

		if (SkyGeneralManager.isDay) {
			FadeInDay();
		} else {			
			FadeInNight();
		}
	}

	void FadeInDay(){
		stars.SetActive(false);
		cloud1.SetActive(true);
		cloud2.SetActive(true);
		cloud3.SetActive(true);
	}

	void FadeInNight(){
		stars.SetActive(true);
		cloud1.SetActive(false);
		cloud2.SetActive(false);
		cloud3.SetActive(false);
	}
}
