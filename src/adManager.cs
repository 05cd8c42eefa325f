/*
 * Singleton that shows a rewarded video through Unity Ads and grants the configured prize when a
 * view finishes. CanShow gates ShowRewardedAd, and HandleShowResult receives the outcome. On
 * success, executeReward either broadcasts a score increase or adds a lane and broadcasts
 * gameContinue. After a finished view no further ad can be shown until the game scene is loaded
 * again, which clears the watched flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class adManager : MonoBehaviour {
    public static adManager instance;

    public enum reward
    {
        doubleScore,
        continueGame
    }
    [Tooltip("il premio da dare a fine video")]
    public reward prize = reward.continueGame;

    private bool hasBeenWatched = false;
    public bool adWatched { get { return hasBeenWatched; } }
	public void Awake () {
        instance = this;		
	}

    public void OnLevelWasLoaded(int level)
    {
        // Matches the loaded scene's name against the gameScene enum name; loading any other scene
        // leaves the flag unchanged.
        if (Application.loadedLevelName.Equals(LevelNames.gameScene.ToString()))
        {
            hasBeenWatched = false;
        }
    }

    public void ShowRewardedAd()
    {
        if (CanShow())
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            // The placement id matches the one checked in CanShow.
            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// returns if the ad video can be played
    /// </summary>    
    public bool CanShow()
    {
        return Advertisement.IsReady("rewardedVideo") && !hasBeenWatched;
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a finished view sets the flag and pays out; skipped or failed views leave
                // the ad available.
                hasBeenWatched = true;
                executeReward();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private void executeReward()
    {
        switch (prize)
        {
            case reward.doubleScore:
                doubleScore();
                break;
            case reward.continueGame:
                continueGame();
                break;
        }
    }

    private void doubleScore()
    {
        scoreEventArg toBroadcast = new scoreEventArg();
        toBroadcast.scoreType = scoreKeeper.scoreIncreaseType.adWatched;
        eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.playerScoreIncrease, toBroadcast);
    }

    private void continueGame()
    {
        BalanceChecker.instance.executeAddLane();
        eventHandlerManager.Broadcast(this, eventChannels.menu, menuChannelEvents.gameContinue, new eventArgExtend());
    }
}
