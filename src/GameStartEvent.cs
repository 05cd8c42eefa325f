/*
 * Wraps an analytics custom event as a game-start record; prepareData adds only the skin id after
 * the base data.
 */
using UnityEngine;

public class GameStartEvent : CustomEventDecorator {



    skinId idSkin;

    public GameStartEvent(AnalyticsCustomEvent customEvent, skinId idSkin) : base(customEvent) {
        this.idSkin = idSkin;
        this.type = customEventType.gameStarted;

        if (AnalyticsManager.instance.debugAnalytics)
            Debug.Log("GameStartEvent constructor: " + idSkin);
    }

    public override void prepareData() {
        base.prepareData();

        this.addToDictionary(customEventParameter.skinId, idSkin);

        if (AnalyticsManager.instance.debugAnalytics)
            Debug.Log("DeathEvent prepare data  " + idSkin);
    }
}
