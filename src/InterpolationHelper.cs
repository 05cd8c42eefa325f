/*
 * Drives a linear Vector3 tween from startValue to endValue. Callers advance it with updateTime
 * each frame and read CurrentValue, which stays at endValue once the normalized factor passes 1;
 * Reset restarts it.
 */
using UnityEngine;

[System.Serializable]
public class InterpolationHelper{

	[Tooltip("Durata dell'interpolazione, NON METTERE A ZERO!!!")]
	public float duration=1;
	protected float interpolationFactor=0;

	public Vector3 startValue, endValue;

    public bool debug;
    public string debugmessage;

    public virtual void updateTime(){
    	// Adds this frame's share of the duration; with duration 2 and deltaTime 0.5, the factor
    	// grows by 0.25.
    	interpolationFactor+=(Time.deltaTime/duration);
    }


	public virtual Vector3 CurrentValue{
		get{
			return !isOver?
				InterpolationHelperExtensions.Interpolate(startValue,endValue,interpolationFactor):
				endValue;
		}
	}
	
	public virtual bool isOver{
		get{	
			return interpolationFactor>1	;
		}
	}
	
	public virtual void Reset(){ 
		interpolationFactor= 0;
		if(duration==0)
			Debug.LogError ("timerCurve.Reset: ATTENZIONE TIMETOMAX==0!!!");
	}
	
	public virtual void printDebug(){
		if(debug){
			Debug.Log(debugmessage+
				" interpolationFactor>"+this.interpolationFactor+
				" duration>"+this.duration+
				" denormalized time>"+this.interpolationFactor*duration+
				" CurrentValue>"+CurrentValue);
		}
	}
}

public static class InterpolationHelperExtensions{
	public static Vector3 Interpolate( this Vector3 start, Vector3 end, float normalizedRate){
		// At rate 0.25, start (0,0,0) and end (4,0,0) give (1,0,0).
		return end * normalizedRate + start * (1-normalizedRate);
	}
}
