/*
 * Plays player sound effects on the attached AudioSource when PlayerManager's state changes, and
 * plays an attack sound on request. Each change is handled once, by comparing against the last
 * state seen. Jump sounds play only for the player on the middle lane.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class PlayerAudioManager : MonoBehaviour {

	[SerializeField]private AudioClip intro;
	[SerializeField]private RandomClipSelector jumpStart;
	[SerializeField]private AudioClip jumpEnd;
	[SerializeField]private RandomClipSelector death;
	[SerializeField]private RandomClipSelector attack;

	[SerializeField]private PlayerManager manager;
	private PlayerManager.status lastState;

	AudioSource speaker;

	void Awake()
	{
		this.speaker = this.GetComponent<AudioSource> ();
	}
	// Update is called once per frame
	void Update () {
	
		if (this.lastState != this.manager.State) {
			switch (this.manager.State) {
			case PlayerManager.status.intro:
				playClip (this.intro);
				break;
			case PlayerManager.status.run:
				// The landing clip plays only on the change from jump back to run.
				if (this.lastState == PlayerManager.status.jump && AlleyDataHolder.isMidLane(this.manager.transform.parent.gameObject) )
					playClip (this.jumpEnd); 
				break;
			case PlayerManager.status.jump:
				if (AlleyDataHolder.isMidLane(this.manager.transform.parent.gameObject) )
					playClip (this.jumpStart.Clip);
				break;
			case PlayerManager.status.die:
				playClip (this.death.Clip);
				break;

			}
			this.lastState = this.manager.State;
		}

	}

	public void makeAttack(){
		playClip (this.attack.Clip);
	}
	void playClip(AudioClip clip){
		// Replaces the clip, so a new sound cuts off one that is still playing.
		this.speaker.clip = clip;
		this.speaker.Play ();
	}
}
