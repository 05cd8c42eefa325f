using UnityEngine;

public class BaseLaneSignalDestruction : MonoBehaviour {

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(Tags.LaneBase.ToString()) && !other.tag.Equals(Tags.SignalCollider.ToString()))
        {
            //first we take the base parent, out of its collider child
            //then we take its gameobject cos it's carrying the signalpointer() with it, and we sendit to the object that previously sent the signal to us, who has the data to refer to from now on its death
            GOEventArg ev = new GOEventArg();
            ev.gameObjectArg = (other.transform.parent.gameObject);
            eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, ev);
        }
        if (other.tag.Equals(Tags.Background.ToString()) && !other.tag.Equals(Tags.SignalCollider.ToString()))
        {
            GOEventArg ev = new GOEventArg();
            ev.gameObjectArg = (other.transform.parent.gameObject);
            eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.bgSectionDestruction, ev);
        }
    }



}
