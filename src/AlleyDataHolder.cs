/*
 * Keeps the single registry of active lanes. Each lane GameObject maps to a signed intended
 * position, where 0 is the middle lane. Static members read the last instance set in Awake. Lanes
 * enter through addALane and leave through removeLane; losing the last lane broadcasts game over,
 * otherwise the balance check runs and rebalance renumbers positions around the middle. The lane
 * count also picks a speed modifier, and three timer curves advance only between a game start or
 * continue event and game over.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

public class AlleyDataHolder : MonoBehaviour {
    public enum slideType { up, no, down };
    public enum zoomLevel { min, med, max };
    [System.Serializable]
    public class rangedSpeedValue {
        [Range(-100, 100)]
        [Tooltip("speed change -100 = stop lanes; 0=normal speed; 100= double speed;")]
        public float value;
    }
    [System.Serializable]
    public class RowMetaData {
        /// <summary>
        /// Signed slot offset from the middle lane at 0; rebalance rewrites it, so with 4 lanes the
        /// values become 2, 1, 0, -1.
        /// </summary>
        public int intendedPos;
    }
    [System.Serializable]
    public class laneSlotPositnion {
        public Transform slot;
        public int id;
    }

    /// <summary>
    /// Owns the lane set; every static query reads this dictionary, so its Count is the number of
    /// lanes in play.
    /// </summary>
    private Dictionary<GameObject, RowMetaData> LaneDict = new Dictionary<GameObject, RowMetaData>();


    [Tooltip("speed change -100 = stop lanes; 0=normal speed; 100= double speed;")]
    public rangedSpeedValue[] speedByLaneNum;

    [Tooltip("linear increment factor in function of xp;")]
    public float linearXPIncrement;

    public bonusTimerCurve speedTimer;
    public timerCurve obstacleFrequencyTimer;
    public timerCurve obstacleDistanceTimer;

    public List<laneSlotPositnion> lanesSlots = new List<laneSlotPositnion>();
    /// <summary>
    /// Filled in Awake from lanesSlots; a repeated id makes Dictionary.Add throw there.
    /// </summary>
    public Dictionary<int, Transform> slotDict = new Dictionary<int, Transform>();


    /// <summary>
    /// Set and cleared only by the listeners registered in Awake; it gates the timer updates in
    /// Update.
    /// </summary>
    bool doTrackTime;

    public RowMetaData baseRowData;
    public GameObject baseRowObject;

    public static AlleyDataHolder instance;
    public int initialLaneId;

    public static float CurrentLaneNumSpeedFactor {     
        get {
            if (instance != null && instance.LaneDict.Count > 0) {
                // With 3 lanes, entry 2 is read, and a value of 50 there yields 1.5. The index is
                // clamped to 0..6, so speedByLaneNum needs seven entries.
                return 1f + instance.speedByLaneNum[Mathf.Clamp(AlleyDataHolder.currentLanes-1, 0, 6)].value/100f;
            }
            else {
                return 1f;
            }
        }
    }

    // Use this for initialization
    void Awake() {
        AlleyDataHolder.instance = this;
        // The base row is registered before any other lane is added, so play begins with one lane.
        LaneDict.Add(baseRowObject, baseRowData);
       
        foreach (laneSlotPositnion lsp in lanesSlots) {
            slotDict.Add(lsp.id, lsp.slot);
        }


        initialLaneId = baseRowObject.GetInstanceID();
        // Both start and continue resume the timers; game over, including the one removeLane
        // broadcasts, halts them.
        eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameStart, startTimeTracking);
        eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameContinue, startTimeTracking);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.gameOver, stopTimeTracking);
    }

    void OnEnable() {

        if (PlayFabManager.Instance.titleData != null) {
            Dictionary<string, string> titleDataDict = PlayFabManager.Instance.titleData;

            if (titleDataDict.ContainsKey("linearXpIncrement")) {
                // Invariant culture makes a remote value such as "0.5" parse the same on any
                // device locale; a malformed value makes float.Parse throw.
                linearXPIncrement = float.Parse(titleDataDict["linearXpIncrement"], System.Globalization.CultureInfo.InvariantCulture);
            }

        }
    }

    public void OnDestroy() {
        // Removes exactly the three listeners Awake added, so a destroyed holder is no longer
        // called back.
        eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameStart, startTimeTracking);
        eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameContinue, startTimeTracking);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.gameOver, stopTimeTracking);
    }


    public int currentLaneNumberDebug;

    public zoomLevel intendedZoom;

    public void Update() {
        // Mirrors the lane count into a serialized field so it can be watched in the inspector.
        currentLaneNumberDebug = currentLanes;

        if (doTrackTime) {
            speedTimer.updateTime();
            obstacleFrequencyTimer.updateTime();
            obstacleDistanceTimer.updateTime();



            speedTimer.printDebug();
            obstacleFrequencyTimer.printDebug();
            obstacleDistanceTimer.printDebug();

        }

    }


    public void startTimeTracking(System.Object o, eventArgExtend e) {
        doTrackTime = true;

    }

    public void stopTimeTracking(System.Object o, eventArgExtend e) {
        doTrackTime = false;

    }

    /// <summary>
    /// Lane reserach
    /// </summary>



    public static bool hasLanes { get { return instance.LaneDict.Count > 0; } }
    /// <summary>
    /// Seven lanes is the cap that BalanceChecker.AddNewLane checks, matching the seven speed
    /// entries.
    /// </summary>
    public static bool isFull { get { return instance.LaneDict.Count >= 7; } }




    public static bool laneExists(GameObject toCheck) {
        return instance.LaneDict.ContainsKey(toCheck);
    }

    public static int getIntendedPos(GameObject toCheck) {
        // Returns 0 when no lanes exist; otherwise toCheck must be registered or the dictionary
        // lookup throws.
        return instance.LaneDict.Count <= 0 ? 0 : instance.LaneDict[toCheck].intendedPos;
    }
    public static bool isMidLane(GameObject toCheck) {
        return getIntendedPos(toCheck) == 0;
    }
    /// <summary>
    /// Checks neither the cap nor duplicates; adding the same object twice makes Dictionary.Add
    /// throw.
    /// </summary>
    public static void addALane(GameObject toAdd, int pos) {
        RowMetaData rmeta = new RowMetaData();
        rmeta.intendedPos = pos;
       
        instance.LaneDict.Add(toAdd, rmeta);

    }


    /// <summary>
    /// Unknown objects are ignored, so removing a lane a second time triggers nothing.
    /// </summary>
    public static void removeLane(GameObject explodingLane) {
        if (instance.LaneDict.ContainsKey(explodingLane)) {
            instance.LaneDict.Remove(explodingLane);

            if (!hasLanes) {
                // Reaching zero lanes ends the game; otherwise balance is re-checked so the gap
                // left by the removed lane can be closed.
                eventHandlerManager.Broadcast(instance, eventChannels.inGame, inGameChannelEvents.gameOver, new eventArgExtend());
            }
            else {
                BalanceChecker.instance.evaluateBalance();
            }


        }
    }

    public static void rebalance() {
        int lanesCount = instance.LaneDict.Count;
        // Integer division puts the highest slot at count/2: 5 lanes get 2, 1, 0, -1, -2, and 4
        // lanes get 2, 1, 0, -1.
        int firstPosition = lanesCount / 2;

        // Sorting by descending old position keeps the lanes in their relative order while the
        // gaps are closed.
        foreach (KeyValuePair<GameObject, RowMetaData> kvp in instance.LaneDict.OrderBy(key => -key.Value.intendedPos)) {
            kvp.Value.intendedPos = firstPosition;
            firstPosition--;
        }

    }

    /// <summary>
    /// Order follows dictionary enumeration, not position; callers use the list only for Contains
    /// and min/max.
    /// </summary>
    public static List<int> getIndexedLaneList() {
        List<int> idxList = new List<int>();
        foreach (KeyValuePair<GameObject, RowMetaData> kvp in instance.LaneDict) {
            idxList.Add(kvp.Value.intendedPos);
        }
        return idxList;
    }

    public static int currentLanes { get { return instance.LaneDict.Count; } }





}
