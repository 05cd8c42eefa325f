/*
 * Sends bgSignalEndIsNear when a Player-tagged collider is checked, prompting LaneManager to load
 * another background section.
 */
using UnityEngine;


public class bgEndIsNearSignal : PlayerTriggerSignalSender { 

    protected override void checkForPlayer(Collider other)
    {
        if (other.tag.Equals(Tags.Player.ToString()))
        {
            sendSignal(inGameChannelEvents.bgSignalEndIsNear);
        }
    }

}
