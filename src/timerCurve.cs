using UnityEngine;
using System;

/// <summary>
/// A curve over time: CurrentValue is controlledFactor evaluated at the time passed since Reset,
/// over timeToMax. Advance it with updateTime once per frame, or read the clock with refreshTime.
/// </summary>
[Serializable]
public class timerCurve
{
	[SerializeField]
	protected float timeToMax = 1;
	[SerializeField]
	protected float currentTimeSinceStart;
	[SerializeField]
	protected float StartTime;
	[SerializeField]
	protected AnimationCurve controlledFactor;
	[SerializeField]
	protected bool debug;
	[SerializeField]
	protected string debugmessage;

	public timerCurve()
	{
	}

	public timerCurve(float timeToMax, float currentTimeSinceStart, float StartTime, AnimationCurve controlledFactor, bool debug, string debugmessage)
	{
		this.timeToMax = timeToMax;
		this.currentTimeSinceStart = currentTimeSinceStart;
		this.StartTime = StartTime;
		this.controlledFactor = controlledFactor;
		this.debug = debug;
		this.debugmessage = debugmessage;
	}

	public float TimeToMax
	{
		get
		{
			return timeToMax;
		}
		set
		{
			timeToMax = value;
		}
	}

	public virtual void Reset()
	{
		currentTimeSinceStart = 0;
		StartTime = Time.time;
		if (timeToMax == 0)
			Debug.LogError("timerCurve.Reset: ATTENZIONE TIMETOMAX==0!!!");
	}

	public virtual void updateTime()
	{
		currentTimeSinceStart += Time.deltaTime;
	}

	/// <summary>
	/// Sets the time passed to the clock's time since the last Reset.
	/// </summary>
	public void refreshTime()
	{
		currentTimeSinceStart = Time.time - StartTime;
	}

	public virtual float CurrentValue
	{
		get
		{
			return controlledFactor.Evaluate(currentTimeSinceStart / timeToMax);
		}
	}

	public bool isOver
	{
		get
		{
			return currentTimeSinceStart >= timeToMax;
		}
	}

	public void printDebug()
	{
		if (debug)
		{
			Debug.Log(debugmessage +
				" currentTimeSinceStart>" + this.currentTimeSinceStart +
				" timeToMax>" + this.timeToMax +
				" normalized time>" + this.currentTimeSinceStart / timeToMax +
				" CurrentValue>" + CurrentValue);
		}
	}

	public virtual timerCurve clone()
	{
		return new timerCurve(timeToMax, currentTimeSinceStart, StartTime, controlledFactor, debug, debugmessage);
	}
}
