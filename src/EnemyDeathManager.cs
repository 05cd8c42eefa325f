/*
 * Controls an enemy's death state and feedback. A fire bomb event or a call to
 * processDeathByAttackEffects marks it dead, plays particle, sound and aura effects and turns off
 * its colliders. The attack path also shows a pooled score popup and broadcasts score and tracking
 * events a frame later. OnEnable resets everything for reuse and, while a fire bomb effect is
 * still running, spawns the enemy already dead. Every step is virtual, so subclasses can replace
 * any of them.
 */
using UnityEngine;
using System;

public class EnemyDeathManager : MonoBehaviour {
	public enum enemyStatus2 {
		idle,
		die,
	};

	/// <summary>
	/// Set to die by executeDeathFeedback and setAsDead, and back to idle by resetStatus.
	/// </summary>
	public enemyStatus2 enemyStatus2Var=enemyStatus2.idle;

	[SerializeField]
	protected GameObject deathParticleEffect;

    [SerializeField]
    private Transform positionToSpawnDeathEffect;
    

	[SerializeField]
	protected Vector3 deathParticlesOffset;
	[SerializeField]
	protected Vector3 deathParticlesRotation = new Vector3(0, 0f, 0);

	public bool hasBeenHit;
	[SerializeField]
	private RandomClipSelector deathSound;
	[SerializeField]
	private GameObject ScorePopup;

	[SerializeField]
	private popupInitializer scorePopupManager;

	[SerializeField]
	private scoreKeeper.scoreIncreaseType scoretype=scoreKeeper.scoreIncreaseType.obstacle;

	[SerializeField]
	private Vector3 ScorePopupOffset;

	[SerializeField]
	private Collider surpassCollider;
	[SerializeField]
	private Collider attackCollider;
	[SerializeField]
	private Collider attackAnimCollider;

	[SerializeField]
    private GameObject auraNormal;
    [SerializeField]
    private ParticleSystem auraEnd;

    public void Awake() {
		// Every listening enemy reacts to the same fire bomb event, so all living enemies die at
		// once.
		eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.fireBombTaken, onFireBomb);
		initializeScorePopup();
	}

	public void OnDestroy() {
		eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.fireBombTaken, onFireBomb);
	}

	void onFireBomb(System.Object o, eventArgExtend e) {
		executeDeathFeedback();
		disableColliders();
	}

	public void OnEnable() {
		resetStatus();
		// Example: a detonation at 10 s with an effect length of 3 s makes enemies enabled before
		// 13 s start dead. resetStatus runs first so setAsDead can override it.
		if (fireBombSignalOnPick.lastFirebombDetonation + fireBombSignalOnPick.firebombEffectLenght > Time.time) {
			setAsDead();
		}
	}

	/// <summary>
	/// Restores what death disables; the attack colliders and aura are optional and skipped when
	/// unassigned.
	/// </summary>
	protected virtual void resetStatus() {
		hasBeenHit = false;
		enemyStatus2Var = enemyStatus2.idle;
        ScorePopup.SetActive(false);
		surpassCollider.enabled = true;
		if (attackCollider!=null)attackCollider.enabled = true;
		if (attackAnimCollider != null) attackAnimCollider.enabled = true;
        if(auraNormal!=null)auraNormal.SetActive(true);
	}

	protected virtual bool checkImpact(Collider other) {
		// True only for a collider tagged Player while hasBeenHit is false.
		return (other.tag.Equals(Tags.Player.ToString()) && !hasBeenHit);
	}


	protected virtual void processDeathByAttackEffects(Collider other) {
		executeDeathFeedback();
		disableColliders();
		// The popup, the score increase and the enemyDead tracking event are deferred to the next
		// frame, after the colliders are already off.
		UniqueCoroutine.executeInNextFrame(this, delegate {
			ScorePopup.SetActive(true);
			scorePopupManager.StartAnimation();
			scoreEventArg seArg = new scoreEventArg();
			seArg.scoreType = scoretype;
			eventHandlerManager.Broadcast(this,eventChannels.inGame,inGameChannelEvents.playerScoreIncrease,seArg);
            trackEventArg trArg = new trackEventArg();
            trArg.trackType = trackKeeper.trackedEventType.enemyDead;
            eventHandlerManager.Broadcast(this,eventChannels.inGame,inGameChannelEvents.trackedEventHappened,trArg);
		});
	}



	protected virtual void executeDeathFeedback() {
        enemyStatus2Var = enemyStatus2.die;
		
		// The effect prefab needs at least two children; the second is moved to 0.2 above the
		// parent's height, so this object needs a parent.
		if (ParticleSwitch.MasterParticleSwitch == true) {
			// particle effect spawned on enemy position
			GameObject deathParticlesInstance = (GameObject)Instantiate(deathParticleEffect, positionToSpawnDeathEffect.position, Quaternion.identity);
			deathParticlesInstance.transform.parent = transform;
            GameObject fireObj =deathParticlesInstance.transform.GetChild(1).gameObject;
            fireObj.transform.position = new Vector3(fireObj.transform.position.x, transform.parent.transform.position.y+0.2f, fireObj.transform.position.z);
		}

		// player single random sound
        AudioSource aud = GetComponent<AudioSource>();
        aud.clip = deathSound.Clip;
        aud.Play();

        if (auraNormal != null) {
            auraNormal.SetActive(false);
        }

        if(auraEnd !=null){
            auraEnd.Emit(30);
        }

	}
		
    protected virtual void initializeScorePopup() {
		// Replaces any serialized popup with a pooled one; it is active while initialize runs,
		// then hidden until a kill shows it.
		ScorePopup = PoolManager.instance.Allocate(Pool.enemyScorePopup);
		ScorePopup.SetActive(true);
		scorePopupManager = ScorePopup.GetComponent<popupInitializer>();
		scorePopupManager.initialize(transform, ScorePopupOffset, scoretype);
		ScorePopup.SetActive(false);
	}

	/// <summary>
	/// Silent variant used on enable: sets the state, hides the aura and disables colliders, with
	/// no particles, sound or popup.
	/// </summary>
	protected virtual void setAsDead() {
		enemyStatus2Var = enemyStatus2.die;
		if(auraNormal!=null)auraNormal.SetActive(false);
		disableColliders();
	}

	protected virtual void disableColliders() {
		surpassCollider.enabled = false;
		if (attackCollider != null) attackCollider.enabled = false;
		if (attackAnimCollider != null) attackAnimCollider.enabled = false;
	}
}
