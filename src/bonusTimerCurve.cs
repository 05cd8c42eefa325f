/*
 * Extends timerCurve with a temporary additive bonus. activateBonus sets an end time from
 * Time.time, and updateTime clears the bonus once that time has passed. While the bonus is active,
 * CurrentValue adds bonusValue to the base value. Reset clears the bonus, and clone copies the
 * bonus state along with the base curve.
 */
using UnityEngine;
using System;

[Serializable]
public class bonusTimerCurve : timerCurve
{

	[SerializeField]
	protected bool isBonusActive;
	[SerializeField]
	private float bonusValue;
	[SerializeField]
	protected float bonusEndTime;


	public bonusTimerCurve(float timeToMax, float currentTimeSinceStart, float StartTime, AnimationCurve controlledFactor, bool debug, string debugmessage, bool isBonusActive, float bonusValue, float bonusEndTime) : base (timeToMax, currentTimeSinceStart, StartTime, controlledFactor, debug, debugmessage)
	{
		this.isBonusActive 	= isBonusActive;
		this.bonusValue 	= bonusValue;
		this.bonusEndTime 	= bonusEndTime;

	}

	public float BonusAmount
	{
		get
		{
			return this.bonusValue;
		}
		set
		{
			this.bonusValue = value;
		}
	}


	protected virtual void resetBonusTimerSpecificData()
	{
		this.bonusEndTime = 0;
		this.isBonusActive = false;
	}

	public virtual void activateBonus(float duration)
	{
		this.isBonusActive = true;
		// The end time is absolute game time. For example, activating at Time.time 10 with
		// duration 5 keeps the bonus until updateTime runs after time 15.
		this.bonusEndTime = Time.time + duration;
	}

	protected virtual void checkBonusTimer()
	{
		if (isBonusActive)
		{
			// The comparison is strict, so the bonus still counts when Time.time equals the end
			// time exactly.
			if (Time.time > bonusEndTime)
			{
				resetBonusTimerSpecificData();
			}
		}
	}

	public virtual float getBonusIfActive()
	{
		if(!isBonusActive)
			return 0;

		return bonusValue;
	}

	public override void Reset()
	{
		base.Reset ();
		resetBonusTimerSpecificData ();
	}

	public override void updateTime()
	{
		base.updateTime ();
		// Expiry is checked only here, so the bonus stays active until updateTime runs.
		checkBonusTimer ();
	}


	/* ************* Overrides  *************** */
	public override float CurrentValue 
	{ 
		get
		{
			return base.CurrentValue + getBonusIfActive();
		}

	}

	public override timerCurve clone ()
	{
		return new bonusTimerCurve(timeToMax, currentTimeSinceStart, StartTime, controlledFactor, debug, debugmessage, isBonusActive, bonusValue, bonusEndTime);
	}
}
