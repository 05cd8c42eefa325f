/*
 * Defines what each playable skin changes about a run and tracks which skins the player may equip.
 * skinData bundles a skin's numeric factors with four delegates: obstacle-pattern weighting,
 * score-table editing, the reaction to a hit and player setup. skinDataHolder sets itself as the
 * static instance at Start and builds eight skins from inspector model data. It derives unlock
 * flags by comparing total XP from scoreKeeper with per-skin thresholds. It restores and saves the
 * equipped skin through ExtendPermanent. Static lambdas below supply the default behaviours and
 * the per-skin variants.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;

[System.Serializable]
public class skinPermanentData{
	/// <summary>
	/// Defaults to level1, which initializeUnlockData marks unlocked, so a missing save falls back
	/// to a skin that can be equipped.
	/// </summary>
	public skinId lastEquipped = skinId.level1;
}

public class skinData {
    public skinId id;
    public float expBonusFactor;
    public float speedIncreaseFactor;
    public string description;
    public alterObstacleDictionary obstacleModifier;
    public alterScoreDictionary scoreModifier;
    public processPlayerHitFunction processHit;
    public setupPlayerFunction setupPlayer;

    public skinData(skinId id, float expBonusFactor, float speedIncreaseFactor, object modelToload, alterObstacleDictionary obstacleModifier,
                    alterScoreDictionary scoreModifier, processPlayerHitFunction processHit, setupPlayerFunction skinSpecificSetupPlayer, string descriptionText) {
        this.id = id;
        this.expBonusFactor = expBonusFactor;
        this.speedIncreaseFactor = speedIncreaseFactor;
        this.obstacleModifier = obstacleModifier;
        this.scoreModifier = scoreModifier;
        this.processHit = processHit;
        // carica il modello della skin prima del setup specifico
        setupPlayer = (toSet) => {
            toSet.loadModel(modelToload);
        };
        // Combining with += means one call to setupPlayer runs both delegates, with the lambda
        // above first.
        setupPlayer += skinSpecificSetupPlayer;
        description = descriptionText;
    }

    /// <summary>
    /// Per-run skin state, stored on PlayerManager.skinSpecificData by the skins whose setup
    /// creates it; those setups start hp at 1.
    /// </summary>
    public class profileData {
        public int hp;
        /// <summary>
        /// Because this field is static, the star's end time is shared across all profileData
        /// instances and can be read without one.
        /// </summary>
        public static float mariostarTimeLimit;
        public static bool isMarioStarActive {
            get {
                return Time.time <= mariostarTimeLimit;
            }
        }
    }

    //modifica le probabilità di pattern degli obstacle
    public delegate Dictionary<ObstaclePatterns, float> alterObstacleDictionary(Dictionary<ObstaclePatterns, float> toAlter);

    //modifica il punteggio in base a eventi di gioco
    public delegate Dictionary<scoreKeeper.scoreIncreaseType, float> alterScoreDictionary(Dictionary<scoreKeeper.scoreIncreaseType, float> toAlter);

    //implementa la reazione di una skin all'essere colpita
    public delegate void processPlayerHitFunction(PlayerManager playerManager, GameObject laneToDestroy, OnHitDestroyLane source);

    //contiene le operazioni non standard, di setup del player, come in longJump
    public delegate void setupPlayerFunction(PlayerManager toSet);
}

public class skinDataHolder : MonoBehaviour {

	/// <summary>
	/// When TestSkin is set, Initialize overrides the loaded selection with skinToTest and bypasses
	/// the unlock check in setEquipped.
	/// </summary>
	public bool TestSkin;
	public skinId skinToTest;
	public Dictionary<skinId, skinData> skinDictionary;

	public unlockTrasholdDictionary unlockDict;
	/// <summary>
	/// Filled with Add in initializeUnlockData, so an id repeated in unlockDict throws there.
	/// </summary>
	public Dictionary<skinId, bool> isUnlockedDict = new Dictionary<skinId, bool>();
	public Dictionary<skinId, int> UnlocktrasholdDict = new Dictionary<skinId, int>();

    public ModelDictionary model;
    public Dictionary<skinId, skinIDCouple> modelDict;

    public GameObject shieldModel;
    public AnimationCurve extendedJumpStall;

    /// <summary>
    /// A skin equal to DailyAvailable can be equipped even while it is locked.
    /// </summary>
    public skinId DailyAvailable;

    public static List<skinId> unlockedSkinsToShowoff = new List<skinId>();

    #region functioning

    /// <summary>
    /// Assigned in Start; the static accessors below dereference it, so reading them before this
    /// component has started throws.
    /// </summary>
    public static skinDataHolder instance;

    public static skinData Equipped {
        get {
            // An id missing from the dictionary logs an error and yields null instead of throwing.
            if (instance.skinDictionary.ContainsKey(equipped)) {
                return instance.skinDictionary[equipped];
            } else {
                Debug.LogError("equipped not in dictionary with value:" + equipped + " and skinDictionary size:" + instance.skinDictionary.Count);
                return null;
            }
        }
    }

    /// <summary>
    /// The current selection lives only in this static field; it holds the enum's default value
    /// until loadLastSkinSelected runs.
    /// </summary>
    static skinId equipped;

    /// <summary>
    /// A write-only property: unlock data is first recomputed from current XP, so a skin that
    /// crossed its threshold mid-session can be equipped. A locked id is ignored silently, and the
    /// previous selection stays.
    /// </summary>
    public static skinId setEquipped {
        set {
            instance.refreshUnlockData();
            // The short-circuit skips the isUnlockedDict lookup for the daily skin; any other id
            // without an entry throws on the indexer.
            if ((value == instance.DailyAvailable) || instance.isUnlockedDict[value]) {
                equipped = value;
                // Each accepted change is persisted immediately.
                saveSkinSelected();
            }
        }
    }

    public static GameObject EquippedModel {
        get {
            if (instance.modelDict.ContainsKey(equipped)) {
                return instance.modelDict[equipped].skin;
            } else {
                Debug.LogError("equipped not in dictionary with value:" + equipped + " and modeldict size:" + instance.modelDict.Count);
                return null;
            }
        }
    }

    /// <summary>
    /// modelDict must be filled before Initialize, because initializeSkinDictionary reads each
    /// skin's model and description from it.
    /// </summary>
    void Start() {
        //carica il modello

        modelDict = new Dictionary<skinId, skinIDCouple>();
        foreach(skinIDCouple c in model.skinModelList) {
            modelDict.Add(c.id, c);
        }



        // instance is assigned before Initialize, because loadLastSkinSelected goes through
        // setEquipped, which reads instance.
        instance = this;
        Initialize();
    }
      
    public void OnLevelWasLoaded(int level)
    {
        // On entering the store scene, unlock flags are recomputed so XP gained since Start is
        // reflected.
        if (Application.loadedLevelName.Equals(LevelNames.storeScene.ToString()))
        {
            refreshUnlockData();
        }
    }
    
    public void Initialize()
    {
        initializeSkinDictionary();
        initializeUnlockData();
        // The saved selection is restored through the unlock check before the test override below
        // can replace it.
        loadLastSkinSelected();
        if (TestSkin) { equipped = skinToTest; }
    }

    #endregion

    #region loading save & setup

    /// <summary>
    /// Each entry indexes modelDict by id, so a model list missing any of the eight ids throws
    /// KeyNotFoundException.
    /// </summary>
    void initializeSkinDictionary() {
        // costruisco le skin

        skinData level1 = new skinData(skinId.level1, 1,    1   ,   modelDict[skinId.level1].skin,  basicObstacleModifier,    basicScoreModifier,    basicProcessHit,    basicSetupPlayer            ,   modelDict[skinId.level1].description);
        // Arguments are id, expBonusFactor, speedIncreaseFactor, model, obstacle modifier, score
        // modifier, hit reaction, extra setup and description; level2, for example, sets
        // expBonusFactor to 1.05.
        skinData level2 = new skinData(skinId.level2, 1.05f,1   ,   modelDict[skinId.level2].skin,  basicObstacleModifier,    basicScoreModifier,    basicProcessHit,    basicSetupPlayer            ,   modelDict[skinId.level2].description);
        skinData level3 = new skinData(skinId.level3, 1.1f ,1   ,   modelDict[skinId.level3].skin,  basicObstacleModifier,    seventhLaneExtraPoints,basicProcessHit,    basicSetupPlayer            ,   modelDict[skinId.level3].description);
        skinData level4 = new skinData(skinId.level4, 1.2f ,1   ,   modelDict[skinId.level4].skin,  basicObstacleModifier,    basicScoreModifier,    oneHitPointProcessHit,oneHitPointSetupPlayer          ,   modelDict[skinId.level4].description);
        skinData level5 = new skinData(skinId.level5, 1.2f ,1   ,   modelDict[skinId.level5].skin,  basicObstacleModifier,    basicScoreModifier,    basicProcessHit,    longJumpSetup               ,   modelDict[skinId.level5].description);
        skinData level6 = new skinData(skinId.level6, 1.15f,1   ,   modelDict[skinId.level6].skin,  basicObstacleModifier,    basicScoreModifier,    mariostarDropProcessHit,mariostarDropSetup            ,   modelDict[skinId.level6].description);
        skinData level7 = new skinData(skinId.level7, 1.3f,1   ,   modelDict[skinId.level7].skin,  basicObstacleModifier,    basicScoreModifier,    basicProcessHit,    basicSetupPlayer            ,   modelDict[skinId.level7].description);
        // level8 is the only skin with a speed factor other than 1 (1.43), and it has the largest
        // expBonusFactor, 2.
        skinData level8 = new skinData(skinId.level8, 2,   1.43f,   modelDict[skinId.level8].skin,  basicObstacleModifier,    basicScoreModifier,    demonicProcessHit,  demonicSetupPlayer          ,   modelDict[skinId.level8].description);

        //memorizzale nel dizionario
        skinDictionary = new Dictionary<skinId, skinData>() {
            {level1.id, level1},
            {level2.id, level2},
            {level3.id, level3},
            {level4.id, level4},
            {level5.id, level5},
            {level6.id, level6},
            {level7.id, level7},
            {level8.id, level8}
        };


    }

    void initializeUnlockData() {
        int totalScore = loadTotalXP();

        foreach (skinTrasholdCouple c in unlockDict.levelTrasholdList) {
            UnlocktrasholdDict.Add(c.id, c.trashold);
            // A skin is unlocked when its threshold is at or below total XP; a threshold of 500
            // with 500 XP unlocks it.
            isUnlockedDict.Add(c.id, (c.trashold <= totalScore));
        }

        // level1 is forced unlocked after the loop whatever its threshold, and the indexer adds
        // the entry if unlockDict lacks one.
        isUnlockedDict[skinId.level1] = true;
    }

    /// <summary>
    /// Only ids in unlockDict are updated here, and level1 is not forced again, so a listed level1
    /// takes its threshold result.
    /// </summary>
    void refreshUnlockData() {
        int totalScore = loadTotalXP();

        foreach (skinTrasholdCouple c in unlockDict.levelTrasholdList) {
            isUnlockedDict[c.id] = (c.trashold <= totalScore);
        }
    }

	static void loadLastSkinSelected()
	{
		skinPermanentData data = ExtendPermanent.load<skinPermanentData>(Permanent.skinSelection);
		// No saved data means a fresh skinPermanentData, whose lastEquipped is level1.
		if(data == null)
			data = new skinPermanentData();
		// This goes through setEquipped, so a saved skin that is now locked is rejected and
		// equipped stays unchanged; an accepted one is saved again.
		setEquipped = data.lastEquipped;
	}
	
	static void saveSkinSelected()
	{
		skinPermanentData data = new skinPermanentData();
		data.lastEquipped = equipped;

		ExtendPermanent.save(Permanent.skinSelection, data);
	}

	/// <summary>
	/// Total XP comes from scoreKeeper's singleton, so scoreKeeper.instance must exist before this
	/// Start and before each setEquipped.
	/// </summary>
	int loadTotalXP()
	{
		return scoreKeeper.instance.TotalScore;
	}

    #endregion

    #region modifiers
    #region static values
    //modifica le probabilità di pattern degli obstacle
    public static skinData.alterObstacleDictionary basicObstacleModifier = (toAlter) => {
        // Identity modifier that returns the pattern weights unchanged.
        return toAlter;
    };

    //modifica il punteggio in base a eventi di gioco
    public static skinData.alterScoreDictionary basicScoreModifier = (toAlter) => {
        return toAlter;
    };
 
    //implementa la reazione di una skin all'essere colpita
    public static skinData.processPlayerHitFunction basicProcessHit = (playerManager, laneToDestroy, source) => {
        GOEventArg args = new GOEventArg();
        args.gameObjectArg = laneToDestroy;
        eventHandlerManager.Broadcast(source, eventChannels.inGame, inGameChannelEvents.eliminateLane, args);

        trackEventArg track = new trackEventArg();
        track.trackType = trackKeeper.trackedEventType.playerDeath;
        eventHandlerManager.Broadcast(source, eventChannels.inGame, inGameChannelEvents.trackedEventHappened, track);

        source.sendDeathAnalytics();
        if (AnalyticsManager.instance.debugAnalytics) Debug.Log("deathAnalytics Called"); 
    };
    
    //contiene le operazioni non standard, di setup del player, come in longJump
    public static skinData.setupPlayerFunction basicSetupPlayer = (toSet) => { return;};

    /// <summary>
    /// With hp 1, the first hit detonates the shield and drops hp to 0; the next hit falls through
    /// to the default death handling.
    /// </summary>
    public static skinData.processPlayerHitFunction oneHitPointProcessHit = (playerManager, laneToDestroy, source) => {
        // The cast relies on oneHitPointSetupPlayer having run; another skinSpecificData type
        // throws InvalidCastException, and null throws on reading hp.
        skinData.profileData profile = (skinData.profileData)playerManager.skinSpecificData;
        if (profile.hp == 0) {
            basicProcessHit(playerManager, laneToDestroy, source);
        } else {
            playerManager.detonateShield();
            profile.hp--;
        }
    };
    public static skinData.setupPlayerFunction oneHitPointSetupPlayer = (toSet) => {
        skinData.profileData profile = new skinData.profileData();
        profile.hp = 1;
        toSet.skinSpecificData = profile;
        // The shield model is shared by the holder instance, so instance must be set when setup
        // runs.
        toSet.loadShieldModel(instance.shieldModel);
    };

    public static skinData.alterScoreDictionary seventhLaneExtraPoints = (toAlter) => {
        // Sets the warpWith7Lane entry to 200, adding it if absent, and changes the passed
        // dictionary itself as well as returning it.
        toAlter[scoreKeeper.scoreIncreaseType.warpWith7Lane] = 200;
        return toAlter;
    };

    public static skinData.setupPlayerFunction longJumpSetup = (toSet) => {
        JumpExecutor executor = toSet.GetComponent<JumpExecutor>();
        // Without a JumpExecutor on the player, this setup does nothing.
        if (executor != null) {
            executor.stall = instance.extendedJumpStall;
        } 
    };

    public static skinData.setupPlayerFunction mariostarDropSetup = (toSet) => {
        UniqueCoroutine.executeInNextFrame(toSet, () => {       // AlleyDataHolder.instance.speedTimer not loaded for the first frame, it will be overwrittem by the setplayer function
            AlleyDataHolder.instance.speedTimer.BonusAmount = 0.15f;
        }); 
        // marioStarBonusDuration is a static field, so the value outlasts this player's setup.
        OnHitActivateMarioStar.marioStarBonusDuration = 5; // durata settata a 5 sec
    };

    public static skinData.processPlayerHitFunction mariostarDropProcessHit =(playerManager, laneToDestroy, source) => {
        // While the star is active, hits are ignored entirely: no lane elimination, no death
        // tracking and no analytics.
        if (!skinData.profileData.isMarioStarActive) {
            basicProcessHit(playerManager, laneToDestroy, source);
        }
    };

    /// <summary>
    /// Same logic as oneHitPointProcessHit: one hit absorbed by the shield, then default death.
    /// </summary>
    public static skinData.processPlayerHitFunction demonicProcessHit = (playerManager, laneToDestroy, source) => {
        skinData.profileData profile = (skinData.profileData)playerManager.skinSpecificData;
        if (profile.hp == 0) {
            basicProcessHit(playerManager, laneToDestroy, source);
        } else {
            playerManager.detonateShield();
            profile.hp--;
        }
    };

    /// <summary>
    /// Gives level8 the same single extra hit and shared shield model as level4.
    /// </summary>
    public static skinData.setupPlayerFunction demonicSetupPlayer = (toSet) => {
        skinData.profileData profile = new skinData.profileData();
        profile.hp = 1;
        toSet.skinSpecificData = profile;
        toSet.loadShieldModel(instance.shieldModel);
    };

    #endregion
    #endregion
}
