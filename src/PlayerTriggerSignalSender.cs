/*
 * Base trigger that hands every entering collider to checkForPlayer, which does nothing here;
 * sendSignal broadcasts the given in-game event with the parent's local position.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Collider))]
public class PlayerTriggerSignalSender : MonoBehaviour {
	
	public void OnTriggerEnter(Collider other)
	{
		checkForPlayer(other);
	}
	
	protected virtual void checkForPlayer(Collider other)
	{
	}
	
	
	protected virtual void sendSignal(System.Enum signalToSend)
	{
		
		vector3EventData e= new vector3EventData();
		
		e.vec=this.transform.parent.transform.localPosition;
		
		eventHandlerManager.Broadcast(this, eventChannels.inGame, signalToSend, e);
	}
	
	
}
