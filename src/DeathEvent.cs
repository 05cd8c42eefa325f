/*
 * Decorates an analytics custom event with the context of a player death. The constructor stores
 * the context name, pattern, obstacle index and lane number, and tags the event type as
 * deathEvent. prepareData adds those four values to the parameters after the wrapped event's data.
 * Both steps log their values when AnalyticsManager's debug flag is on.
 */
using UnityEngine;

public class DeathEvent : CustomEventDecorator {

    private string contextName;
    /// <summary>
    /// Held as System.Enum, so a pattern ID from any enum type can be recorded.
    /// </summary>
    private System.Enum patternID;
    private int obstacleIndex;
    private int laneNumber;

    public DeathEvent(AnalyticsCustomEvent customEvent 
        ,string contextName
        ,System.Enum patternID
        ,int obstacleIndex
        ,int laneNumber) :base(customEvent) {                    
        this.contextName = contextName;
        this.patternID = patternID;
        this.obstacleIndex = obstacleIndex;
        this.laneNumber = laneNumber;

        this.type = customEventType.deathEvent;

        if (AnalyticsManager.instance.debugAnalytics)
            Debug.Log("DeathEvent constructor: " + contextName + ", " + patternID + ", " + obstacleIndex + ", " + laneNumber);
    }

    public override void prepareData()
    {
        base.prepareData();
               
        addToDictionary(customEventParameter.contextName, contextName);
        addToDictionary(customEventParameter.patternID, patternID);
        addToDictionary(customEventParameter.obstacleIndex, obstacleIndex);
        addToDictionary(customEventParameter.laneNumber,laneNumber);

        if(AnalyticsManager.instance.debugAnalytics)
            Debug.Log("DeathEvent prepare data " + contextName + ", " + patternID + ", " + obstacleIndex + ", " + laneNumber); 

    }
}
