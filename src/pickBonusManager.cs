/*
 * Base for pickups: while enabled it shows the idle object and loops the default sound. When a
 * collider passes checkTriggerEvent, by default a Player tag, it runs specificEffect, assignScore,
 * callTracking and showFeedback in that order. Subclasses override the empty effect and tracking
 * hooks.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class pickBonusManager : MonoBehaviour {
	[SerializeField]
	private ParticleSystem onHitEffects;
	[SerializeField]
	private AudioClip defaultLoopedSound;
	[SerializeField]
	private AudioClip activationSound;
	[SerializeField]
	protected GameObject idleAnimGO;
	
	[SerializeField]private scoreKeeper.scoreIncreaseType scoreType= scoreKeeper.scoreIncreaseType.warp;
	private AudioSource soundSource;
	public void Awake()
	{
		this.soundSource= this.GetComponent<AudioSource>();
		// With particles switched off, LightningBolt children are deactivated once in Awake.
		if(!ParticleSwitch.MasterParticleSwitch){
			LightningBolt[] effectArray=this.GetComponentsInChildren<LightningBolt>();
			foreach( LightningBolt effect in effectArray)
			{
				effect.gameObject.SetActive(false);
			}
		}
	}
	
	public virtual void OnEnable(){
		this.idleAnimGO.SetActive(true);
		this.setDefaultSoundAndPlay();
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(checkTriggerEvent(other)){
			specificEffect(other);
			assignScore();
			callTracking();
			showFeedback();
		}
	}
	
	protected virtual void specificEffect(Collider other){}
	
	protected virtual void assignScore()
	{
		scoreEventArg e= new scoreEventArg();
		e.scoreType= this.scoreType;
		// Score is requested through an event carrying scoreType, warp unless set otherwise in the
		// inspector.
		eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.playerScoreIncrease, e);
	}
	
	protected virtual void callTracking(){

	}
	
	protected virtual bool checkTriggerEvent(Collider other)
	{
		return other.tag.Equals(Tags.Player.ToString());
	}

	protected virtual void showFeedback()
	{
		// The particle effect plays only with the master switch on; either way the idle object is
		// hidden and the one-shot activation sound replaces the loop.
		if(ParticleSwitch.MasterParticleSwitch){
			this.onHitEffects.Play();
		}
		this.idleAnimGO.SetActive(false);
		this.setActivationSoundAndPlay();

	}
	
	protected virtual void setDefaultSoundAndPlay(){
		this.soundSource.clip=this.defaultLoopedSound;
		this.soundSource.loop=true;
		this.soundSource.Play();
	}
	
	protected virtual void setActivationSoundAndPlay(){
		this.soundSource.clip=this.activationSound;
		this.soundSource.loop=false;
		this.soundSource.Play();
	}
	
}
