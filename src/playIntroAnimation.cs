/*
 * Slides this object along local x by the xPosition curve for introDuration seconds, then
 * broadcasts intro-over with this GameObject's instance ID. A player that is not the first starts
 * the intro on enable. The first player waits for the menu's game start or continue event.
 */
using UnityEngine;
using System.Collections;

public class playIntroAnimation : MonoBehaviour {
	public  float introDuration;
	public AnimationCurve xPosition;

	public bool debug = false;
	public bool IsFirstPlayer = false;

	
	public void OnEnable()
	{
		if (!IsFirstPlayer) {
			StartCoroutine (startPlay ());
		} else {
			eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameStart, gameStarter);
			eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameContinue, gameStarter);
		}
	}

	public void OnDisable()
	{
		if (IsFirstPlayer) {
			eventHandlerManager.RemoveListener (eventChannels.menu, menuChannelEvents.gameStart, gameStarter);
			eventHandlerManager.RemoveListener (eventChannels.menu, menuChannelEvents.gameContinue, gameStarter);
		}
	}

	private void gameStarter (System.Object o, eventArgExtend e)
	{
		StartCoroutine (startPlay ());
	}

	private IEnumerator startPlay()
	{
		float time = 0;
		
		while (time < this.introDuration) 
		{
			yield return new WaitForEndOfFrame ();
			time += Time.deltaTime;
			
			if (debug)
				Debug.Log ("xposition curve t:" + time + " = val:" + this.xPosition.Evaluate(time));
				// Only the Debug.Log is under the if, so the position is set every frame whether
				// or not debug is on.
				this.transform.localPosition = new Vector3 (this.xPosition.Evaluate (time), 0, 0);
		}
		// Snaps to the curve's last value, because the last sampled time usually lands past
		// introDuration rather than exactly on it.
		this.transform.localPosition = new Vector3 (UtilityMods.lastValue (this.xPosition), 0, 0);

        introOverEventData arg = new introOverEventData();
        arg.Id = this.gameObject.GetInstanceID();
        eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.playerIntroOver,arg);
	}
	
}
