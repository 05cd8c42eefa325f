/*
 * Broadcasts the inspector-picked event with empty arguments when doBroadcast is called.
 */
using UnityEngine;

public class EventThrower : MonoBehaviour 
{
	[SerializeField]
	EventPicker pickEvent;
	
	public void doBroadcast()
	{
		eventHandlerManager.Broadcast(this, pickEvent.channel, pickEvent.Selected, new eventArgExtend());
	}
}
