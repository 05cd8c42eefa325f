/*
 * Plays player particle effects when the PlayerManager state changes and keeps the trail speed
 * matched to the obstacle mover. State changes are acted on only while the master particle switch
 * is on. lastState is reset to pregame on enable so the first intro is detected.
 */
using UnityEngine;

public class playerParticleManager: MonoBehaviour {
	[SerializeField] private ParticleSystem intro;
	[SerializeField] private ParticleSystem trail;
	[SerializeField] private ParticleSystem jumpStart;
	[SerializeField] private ParticleSystem jumpEnd;
	[SerializeField] private ParticleSystem death;
	[SerializeField] private ParticleSystem attack;
	[SerializeField] private PlayerManager manager;
	[SerializeField] private ObstacleMover om;

	//logic
	private PlayerManager.status lastState;

	public void OnEnable(){
		lastState = PlayerManager.status.pregame;
		trail.enableEmission = ParticleSwitch.MasterParticleSwitch;
	}

	void Update () {
		trail.startSpeed = om.currentSpeed;
		// Pins the effects to the parent's origin every frame.
		transform.localPosition = Vector3.zero;

		if (ParticleSwitch.MasterParticleSwitch && (lastState != manager.State)) {
			switch (manager.State){
				case PlayerManager.status.intro:
					intro.Play ();
					break;
				case PlayerManager.status.run:
					// The landing burst plays only on a change from jump to run, not when running
					// starts after the intro.
					if(lastState == PlayerManager.status.jump){
						jumpEnd.startSpeed = om.currentSpeed;
						jumpEnd.Play ();	
					}
					trail.enableEmission = true;
					break;
				case PlayerManager.status.jump:
					jumpStart.startSpeed = om.currentSpeed;
					jumpStart.Play ();
					trail.enableEmission = false;
					break;
				case PlayerManager.status.die:
					death.startSpeed = om.currentSpeed;
					death.Play ();
					trail.enableEmission = false;
					break;
			}
			
			// Updated only inside the check, so while particles are off, state changes are not
			// recorded.
			lastState = manager.State;
		}
	}

	public void makeAttack(){

		if(ParticleSwitch.MasterParticleSwitch){
			attack.Play ();
		}
	}

}
