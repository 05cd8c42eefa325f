/*
 * Switches between the in-game, continue, recap and new-best-score panels. Start and continue
 * events show the in-game GUI and hide the recap. Game over waits gameOverDelay seconds, then
 * shows the continue panel when adManager can show, and the end panel otherwise.
 */
using UnityEngine;

public class ContinueGameGUIManager : MonoBehaviour {

    [SerializeField]
    private GameObject ingameGUI;

    [SerializeField]
    private GameObject recapGUI;

    [SerializeField]
    private GameObject continueGUI;

    [SerializeField]
    private GameObject newBestScoreGUI;

    public float gameOverDelay = 1;

    //--------------------
    // MonoBehaviour
    //--------------------
    public void Awake()
    {
        eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameStart, onGameStart);
        eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameContinue, onGameStart);
        // OnDestroy removes these same three subscriptions with the same handlers, so keep both
        // lists in step.
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.gameOver, onGameOver);
    }

    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameStart, onGameStart);
       eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameContinue, onGameStart);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.gameOver, onGameOver);
    }

    public void onGameStart(object o, eventArgExtend e)
    {
        ingameGUI.SetActive(true);
        recapGUI.SetActive(false);        
    }



    public void onGameOver(object o, eventArgExtend e) {
        UniqueCoroutine.executeAfterTime(this, () =>
        {
            if (adManager.instance.CanShow())
            {
                continueGUI.SetActive(true);                
            }
            else
            {
                ShowEndGamePanel();
            }
        }, gameOverDelay);    
    }
    
    /// <summary>
    /// Shows the new-best-score panel instead of the plain recap when the in-game best score was
    /// surpassed. onGameOver uses it as the fallback when no ad can be shown.
    /// </summary>
    public void ShowEndGamePanel()
    {
        if (scoreKeeper.BestScoreSurpassedInGame)
            newBestScoreGUI.SetActive(true);
        else
            recapGUI.SetActive(true);
    }

}
