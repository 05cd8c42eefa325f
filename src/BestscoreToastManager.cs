/*
 * Activates the best-score toast popup once the in-game best score is surpassed. Menu start and
 * continue events both call reaction, which hands toastIfNeeded to UniqueCoroutine.doUntil with
 * AlleyDataHolder.hasLanes as the condition.
 */
using UnityEngine;

public class BestscoreToastManager : MonoBehaviour
{
    [SerializeField]
    private GameObject ToastPopup;

	#region private fields
	bool bestScoreReached;
	bool notificationEmitted;
	#endregion

    //--------------------
    // MonoBehaviour
    //--------------------
	public void Awake()
	{
		eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameStart, reaction);
		eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameContinue, reaction);
		// Cleared only here, so after one toast this component never activates the popup again,
		// even in later games.
		notificationEmitted = false;
	}

	public void OnDestroy()
	{
	    eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameStart, reaction);
		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameContinue, reaction);
	}


	public void reaction(object o,eventArgExtend e)
	{		
		UniqueCoroutine.doUntil(this, () => {
            toastIfNeeded();
		}, () => AlleyDataHolder.hasLanes);
	}
    
	void toastIfNeeded()
	{
        if (scoreKeeper.BestScoreSurpassedInGame  && !notificationEmitted)
        {
                ToastPopup.SetActive(true);
                notificationEmitted = true;
        }
	}

}
