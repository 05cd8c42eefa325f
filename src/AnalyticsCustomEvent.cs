/*
 * Defines the vocabulary for custom analytics events. One enum names the kinds of event and
 * another names the parameters an event can carry. An interface describes an event object that has
 * a type, collects parameters and sends itself. The interface fixes no call order. It only
 * declares preparing data, adding entries and sending as separate steps.
 */
using UnityEngine;
using System.Collections.Generic;

public enum customEventType{
    skinDetailRunStart,
    playerDeath,
    playerDeathWithEliminationEvent,
    shiedActivation,
    forceFieldActivation,
    MagicCarpetActivation,
    FirebombActivation,
    shidedHit,
    timedBonusActivation,
    jumpOverLaneIntegrity,
    warpIntegrityLengthOnTrigger,
    lastWarpLengthAchieved,
    laneDestruction,
    turtleRun,
    sideTrigger,
    selfDestruction,
    notSet,
    deathEvent,
    gameStarted,
    gameOver,
    gameContinue
}

/// <summary>
/// Parameter keys. addToDictionary takes these enum values, while Contents exposes string keys, so
/// an implementation decides how each value becomes a key.
/// </summary>
public enum customEventParameter{
    skinId,
    lastLaneIntegrityedConsumed,
    laneIntegrityedConsumed,
    laneIntegrityedRetained,
    firstLaneEliminated,
    anteLastLaneEliminated,
    lastLaneEliminated,
    distanceOfImpact,
	shieldUpgradeLevel,
    forceFieldUpgradeLevel,
    magicCarpetUpgradeLevel,
    firebombUpgradeLevel,
    FieldOfImpactWidth,
    FieldOfImpactAltitude,
    timedBonusActivatedType,
    integrityPoints,
    bonusDuration,
    warpLengthOnImpact,
    warpLengthOnXClick,
    speedFactor,
	growthFactor,
    expactedLifetime,
    timeFromStart,
    existedSide,
    generationDuringCooldown,
    cooldownRemainingTime,
    AlleyLength,
    distanceClickedOnXFromNearestLane,
    distanceFromLastLane,
    ExplodedOnWallSide,
    damage,
    damageOnlyOnTempest,
    marioStarBonusActive,
    didCostLife,
    shieldWastedDuringExecution,
    playerSelfDestroyed,
    laneEliminatedCount,
    obstacleEliminatedCount,
    FiereballCount,
    ShieldCount,
    FF_CD_UpgradeLevel,
    FF_WF_UpgradeLevel,
    FF_DM_UpgradeLevel,
    FF_MARI_UpgradeLevel,
    MCarpetCD_UpgradeLevel,
    MCarpetMDM_UpgradeLevel,
    MCarpetDEXP_UpgradeLevel,
    MCarpetIL_UpgradeLevel,
    FB_CD_UpgradeLevel,
    FB_WR_UpgradeLevel,
    FB_GF_UpgradeLevel,
    died1,
    died2,
    died3,
    died4,
    died5,
    died6,
    died7,
    died8,
    contextName,
    patternID,
    obstacleIndex,
    laneNumber,
    RideXP,
    TotalXP,
    total1LaneTime,
    total2LaneTime,
    total3LaneTime,
    total4LaneTime,
    total5LaneTime,
    total6LaneTime,
    total7LaneTime
}

public interface AnalyticsCustomEvent {
    
    /// <summary>
    /// A settable property, so one event object can be given or switched to any customEventType.
    /// </summary>
    customEventType type{
        get;
        set;
    }

    void prepareData();

	void SendEvent();

	/// <summary>
	/// Contents has no setter, so entries reach the dictionary through addToDictionary.
	/// </summary>
	Dictionary<string, object> Contents {
		get;
	}

    void addToDictionary(customEventParameter id, object o);
}
