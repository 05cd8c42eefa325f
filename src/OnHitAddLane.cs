/*
 * Pickup that asks BalanceChecker for a new lane and reports a warp tracked event in place of the
 * base class's empty tracking.
 */
using UnityEngine;

public class OnHitAddLane : pickBonusManager {
	protected override void specificEffect(Collider other){

		BalanceChecker.instance.AddNewLane();
	
	}

	protected override void callTracking(){
		trackEventArg e= new trackEventArg();

		e.trackType= trackKeeper.trackedEventType.warp;

		eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.trackedEventHappened, e);
	}
}
