/*
 * Holds the current run's score and the saved score data, driven by menu and in-game events.
 * Entering the game scene rebuilds the points table per score type: zero for every type, then the
 * inspector amounts, then the equipped skin's modifier and experience factor. Score-increase
 * events add from that table. Game over adds the points gained since the last start or continue to
 * total XP, records a new best locally and with PlayFab and Game Center, and saves.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class scoreKeeper : MonoBehaviour {

	[SerializeField] private float score;

	private float initialScore;
    private bool bestScoreSurpassed;

	/// <summary>
	/// Set in Awake and again on entering the game scene; the static properties read through it.
	/// </summary>
	public static scoreKeeper instance;

	public enum scoreIncreaseType{
		laneClick, 
		obstacle,
		warp,
		warpWith7Lane,
        adWatched,
        noScoreNeeded
	}

	private ScoreData permaData;

	public int Score {
		get {
			return (int) this.score;
		}
	}

	public static int BestScore {
		get {
			return instance.PermaData.bestScore;
		}
	}

	public static bool BestScoreSurpassedInGame{
		get{
			// && binds tighter than ||, so this is true when the run beats a stored best above 5,
			// or when game over already recorded a new best.
			return instance.score > instance.PermaData.bestScore && instance.PermaData.bestScore > 5 || instance.bestScoreSurpassed;
		}
	}

	public int TotalScore {
		get {
			return PermaData.totalXP;
		}
	}

	public ScoreData PermaData {
		get {
			if (permaData == null) {
				// Loaded once through ExtendPermanent and cached for every later read.
				permaData = ExtendPermanent.loadOrDeclare<ScoreData>(Permanent.ScoreData);
				Debug.Log("permadataLoad");
			}
			return permaData;
		}
	}

	[Serializable]
	public class scoreTypeCouple{
		public scoreIncreaseType type;
		public int amount;
	}


	[SerializeField] private List <scoreTypeCouple> scoreSystem = new List<scoreTypeCouple>();

	Dictionary <scoreIncreaseType, float> scoreDict = new Dictionary<scoreIncreaseType, float>();

	public void Awake(){
		instance = this;

		/*
            inizialization scorekeeper
        */
		eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameStart, onGameStart);
		eventHandlerManager.AddListener (eventChannels.menu, menuChannelEvents.gameContinue, onGameContinue);
		eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.playerScoreIncrease, increaseScore);
		eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.gameOver, xpIncrementAndStore);
	}

	public void OnLevelWasLoaded(int level){
		if (Application.loadedLevelName.Equals(LevelNames.gameScene.ToString())) {
			instance = this;
			score = 0;
			initializeScoreDict ();
		}
	}

	public void OnDestroy(){
		eventHandlerManager.RemoveListener (eventChannels.menu, menuChannelEvents.gameStart, onGameStart);
		eventHandlerManager.RemoveListener (eventChannels.menu, menuChannelEvents.gameContinue, onGameContinue);
		eventHandlerManager.RemoveListener (eventChannels.inGame, inGameChannelEvents.playerScoreIncrease, increaseScore);
		eventHandlerManager.RemoveListener (eventChannels.inGame, inGameChannelEvents.gameOver, xpIncrementAndStore);
	}

	void initializeScoreDict(){
		// Every enum value gets an entry first, so types not listed in scoreSystem start at 0.
		foreach (scoreIncreaseType t in Enum.GetValues(typeof(scoreIncreaseType))) {
			if (scoreDict.ContainsKey (t)) {
				scoreDict[t]=0;
			} else {	
				scoreDict.Add (t, 0);
			}
		}
        foreach (scoreTypeCouple c in scoreSystem)
        {
            // Inspector amounts override the zeros; a type listed twice keeps its last amount.
            scoreDict[c.type] = c.amount;
        }

        scoreDict = skinDataHolder.Equipped.scoreModifier(scoreDict);

        foreach (scoreIncreaseType t in Enum.GetValues(typeof(scoreIncreaseType)))
        {
            // Scales every type, e.g. an amount of 10 with a factor of 1.5 becomes 15.
            scoreDict[t] = scoreDict[t] * skinDataHolder.Equipped.expBonusFactor;
        }

	}
	
	public void increaseScore(object o, eventArgExtend e){
		// Increases that arrive outside the game scene are ignored.
		if (Application.loadedLevelName.Equals(LevelNames.gameScene.ToString())) {
			scoreIncreaseType type = (e as scoreEventArg).scoreType;

			switch (type) {
				case scoreKeeper.scoreIncreaseType.warp:
					// A warp with four or more lanes uses the warpWith7Lane amount.
					if (AlleyDataHolder.currentLanes >= 4) {
						score += scoreDict [scoreIncreaseType.warpWith7Lane];	
					} else {
						score += scoreDict [scoreIncreaseType.warp];
					}
				break;
                case scoreKeeper.scoreIncreaseType.adWatched:
                    // Watching an ad doubles the current score.
                    score += score;
                break;
                case scoreIncreaseType.noScoreNeeded:
                    //nothing here
                break;
                default:
					score += scoreDict[type];
				break;
			}
		}
	}

	public static float getScoreForEvent(scoreIncreaseType type){
		if (instance.scoreDict.ContainsKey (type)) {
			return (instance.scoreDict [type]);	
		}
		return 0;
	}

	void xpIncrementAndStore(object o, eventArgExtend e){
        
		// Counts only score earned since the last start or continue, e.g. continuing at 40 and
		// ending at 65 adds 25, so points already added at an earlier game over are not counted
		// twice.
		PermaData.totalXP += (int)(score - initialScore);


        if (score > (PermaData.bestScore))
        {
            bestScoreSurpassed = true;
            PermaData.bestScore = (int)score;
            PlayFabManager.Instance.ClientUpdatePlayerStatistics("bestScore", (int)score, 1u);

            GameCenterManager.Instance.ReportBestScore((int)score);
        }

        // Saves on every game over, whether or not the best changed.
        ExtendPermanent.save(Permanent.ScoreData, PermaData);

		Debug.Log("Score stored! " + PermaData.totalXP + " with score " + score + " initial:"+ initialScore);
	}

	void onGameStart(object o, eventArgExtend e){
		score = 0;
		initialScore = 0;
        bestScoreSurpassed = false;
	}

	void onGameContinue(object o , eventArgExtend e){
		// Marks where this stretch starts so the next game over adds only the new points.
		initialScore = score;
	}
}
