/*
 * Wraps an analytics custom event as a game-continue record. The record carries this run's XP, the
 * total XP, the skin id and seven per-lane-count times. The constructor stores the values and sets
 * the event type. prepareData first lets the wrapped base fill its data, then appends these fields
 * through addToDictionary.
 */
using UnityEngine;

public class GameContinueEvent : CustomEventDecorator {


    int RideXP;
    int TotalXP;
    /// <summary>
    /// Must hold at least seven entries; prepareData reads indexes 0 through 6 and throws on a
    /// shorter array.
    /// </summary>
    float[] AggregateLaneTimes;
    skinId idSkin;

    public GameContinueEvent(AnalyticsCustomEvent customEvent, int RideXP, int TotalXP, float[] AggregateLaneTimes, skinId idSkin) : base(customEvent) {
        this.RideXP = RideXP;
        this.TotalXP = TotalXP;
        this.AggregateLaneTimes = AggregateLaneTimes;
        this.idSkin = idSkin;

        this.type = customEventType.gameContinue;

        // Logs only when the analytics debug flag is set; AnalyticsManager.instance must already
        // exist when the event is built.
        if (AnalyticsManager.instance.debugAnalytics) {
            Debug.Log("GameContinueEvent constructor: " + RideXP + ", " + TotalXP);
            UtilityMods.printObjectInLog(AggregateLaneTimes, "GameOverEvent constructor-AggregateLaneTimes:", true);
        }
    }

    public override void prepareData() {
        // The base data is written before this event's own fields.
        base.prepareData();
        this.addToDictionary(customEventParameter.RideXP, RideXP);
        this.addToDictionary(customEventParameter.TotalXP, TotalXP);
        this.addToDictionary(customEventParameter.skinId, idSkin);
        this.addToDictionary(customEventParameter.total1LaneTime, AggregateLaneTimes[0]);
        this.addToDictionary(customEventParameter.total2LaneTime, AggregateLaneTimes[1]);
        this.addToDictionary(customEventParameter.total3LaneTime, AggregateLaneTimes[2]);
        this.addToDictionary(customEventParameter.total4LaneTime, AggregateLaneTimes[3]);
        this.addToDictionary(customEventParameter.total5LaneTime, AggregateLaneTimes[4]);
        this.addToDictionary(customEventParameter.total6LaneTime, AggregateLaneTimes[5]);
        this.addToDictionary(customEventParameter.total7LaneTime, AggregateLaneTimes[6]);
        if (AnalyticsManager.instance.debugAnalytics)
            Debug.Log("GameOverEvent  prepare data: " + RideXP + ", " + TotalXP);
    }
}
