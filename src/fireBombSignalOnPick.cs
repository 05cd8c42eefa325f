/*
 * Firebomb pickup that records the detonation time, broadcasts fireBombTaken and swaps its idle
 * object for objectToActivate; ResetPregame clears the time and sets the effect length.
 */
using UnityEngine;

public class fireBombSignalOnPick : pickBonusManager {
	public GameObject objectToActivate;
	public static float lastFirebombDetonation;
	public static float firebombEffectLenght=5;

	protected override void specificEffect(Collider other){
		
		lastFirebombDetonation = Time.time;
		eventHandlerManager.Broadcast (this, eventChannels.inGame, inGameChannelEvents.fireBombTaken, new eventArgExtend());
	}

	protected override void showFeedback ()
	{
		// This override shows objectToActivate in place of the base particle effect.
		this.objectToActivate.SetActive (true);
		this.idleAnimGO.SetActive (false);
		setActivationSoundAndPlay();
	}

	
	public override void OnEnable(){

		base.OnEnable ();
		this.objectToActivate.SetActive (false);
		
	}

	public static void ResetPregame(float duration)
	{
		// Time.time is never negative, so -100 is earlier than any real detonation time.
		lastFirebombDetonation=-100;
		firebombEffectLenght=duration;
	}
}
