/*
 * Shakes the object vertically and slows game time when a lane is eliminated, driving both from
 * two timerCurve values. Each event restarts both curves and launches a coroutine under a fresh
 * name with a shared tag. At each frame end the coroutine applies the curves until the movement
 * curve is over, then restores the position and the time scale captured in Awake.
 */
using UnityEngine;
using System.Collections;
using System;

public class trembleOnLaneDestroyed : MonoBehaviour {

    public string ucoroutineTag = "told";

    [SerializeField] timerCurve trembleMovement;
    [SerializeField] timerCurve slowMotionTimeScaleFactor;

	public string ucoroutineName;
    float originalTimeScale;

    void Awake()
    {
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, tremble);
        ucoroutineName = ucoroutineTag + GetInstanceID().ToString();

        originalTimeScale = Time.timeScale;
    }

    void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, tremble);
    }

    void tremble(object o, eventArgExtend e)
    {
        trembleMovement.Reset();
        trembleMovement.printDebug();

        slowMotionTimeScaleFactor.Reset();
        resetValues();

		// A new GUID per event makes every coroutine name unique, while the tag groups them.
		UniqueCoroutine.UCoroutine(this, trembleExecutor(), ucoroutineName + Guid.NewGuid().ToString(), ucoroutineTag);
    }

    IEnumerator trembleExecutor()
    {
        while (!trembleMovement.isOver)
        {
            yield return new WaitForEndOfFrame();
            // Nothing advances while the time scale is at or below 0.001, as during a pause.
            if (Time.timeScale > 0.001f)
            {
                trembleMovement.updateTime();
                trembleMovement.printDebug();
                slowMotionTimeScaleFactor.updateTime();
                transform.localPosition = Vector3.up * trembleMovement.CurrentValue;
                // Scales from the scale captured in Awake, e.g. 1 with a factor of 0.3 gives 0.3.
                Time.timeScale = originalTimeScale * slowMotionTimeScaleFactor.CurrentValue;
            }
            
        }

        resetValues();
    }

    private void resetValues()
    {
        transform.localPosition = Vector3.zero;
        Time.timeScale = originalTimeScale;
    }
}
