/*
 * Counts startingDelay down into the animator's delay float, loops a light intensity along animC,
 * and fires the Sbarella trigger when the player enters.
 */
using UnityEngine;

public class lampada_OnShow_manager : MonoBehaviour {
	[SerializeField]
	private Animator anim;
	[SerializeField]
	private float startingDelay;
	[SerializeField]
	private Light light;
	[SerializeField]
	private AnimationCurve animC;
	[SerializeField]
	private float lightChengeSpeed;
	[SerializeField]
	private float lightChangeOffset;
	[SerializeField]
	private float lightChangeAmpitude;
	[SerializeField]
	private float lightChangeSize;


	private float counter;
	private float lightCounter;

	void Start () {
		this.lightCounter=this.lightChangeOffset;
		this.counter=this.startingDelay;
	}

	void Update () {
		// The countdown stops once it drops below zero, so the last delay value sent is slightly
		// negative.
		if(this.counter>=0)
		{
			this.counter-=Time.deltaTime;
			this.anim.SetFloat("delay", this.counter);
		}


		lightCounter+=Time.deltaTime*lightChengeSpeed;
		// lightCounter wraps to 0 at 1, so intensity follows animC over [0,1) repeatedly, scaled
		// by lightChangeAmpitude and raised by lightChangeSize; one cycle lasts 1/lightChengeSpeed
		// seconds.
		if(lightCounter>=1)
			lightCounter=0;

		light.intensity=lightChangeSize+animC.Evaluate(lightCounter)*lightChangeAmpitude;
	}

	private void OnTriggerEnter(Collider other) {
				if(other.tag=="Player"){
						this.anim.SetTrigger("Sbarella");
				}
		}
}
