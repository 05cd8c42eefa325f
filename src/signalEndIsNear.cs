/*
 * Sends signalEndIsNear for Player-tagged colliders, prompting LaneManager to load a base section
 * and retarget obstacle spawning.
 */
using UnityEngine;


[RequireComponent(typeof(Collider))]
public class signalEndIsNear : PlayerTriggerSignalSender { 

    protected override void checkForPlayer(Collider other)
    {
        if (other.tag.Equals(Tags.Player.ToString()))
        {
            sendSignal(inGameChannelEvents.signalEndIsNear);
        }
    }

}
