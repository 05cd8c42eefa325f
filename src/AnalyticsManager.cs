/*
 * Sends analytics events for game start, continue and game over, and, on request, for a player
 * death. Awake sets the static instance, starts crash reporting and subscribes the three game
 * handlers to the event channels; OnDestroy removes them. Each handler waits one frame and then
 * builds an event around a fresh plainCustomEvent. sendEvent may wrap that event in the Unity
 * Analytics decorator, fills its data with prepareData and then sends it.
 */
using UnityEngine;
using System;
using UnityEngine.Analytics;
using UnityEngine.CrashLog;

public class AnalyticsManager : MonoBehaviour 
{

	/// <summary>
	/// Set in Awake. sendDeathEvent and the handlers reach the manager through this field, so they
	/// need an instance that has already woken.
	/// </summary>
	public static AnalyticsManager instance; //singleton obj

	/// <summary>
	/// When true, addAnalytics wraps each event so that sending also goes to Unity Analytics; when
	/// false, only the base event's SendEvent runs.
	/// </summary>
	public bool useUnityAnalytics = true;

	public bool debugAnalytics = false;

	public void Awake()
	{
		CrashReporting.Init("YOUR_CRASH_REPORTING_APP_ID", string.Empty, string.Empty);
		instance = this;

		//subscribe to start and end of a game
		eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.gameOver, 
		                                new gameEventHandler(onGameOver));          
		
		eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameStart, 
		                                new gameEventHandler(onGameStart));	

		eventHandlerManager.AddListener(eventChannels.menu, menuChannelEvents.gameContinue, 
		                                new gameEventHandler(onGameContinue));
	}

	public void OnDestroy()
	{
		eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.gameOver, 
		                                new gameEventHandler(onGameOver));  
		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameStart,
		                                   new gameEventHandler(onGameStart));

		eventHandlerManager.RemoveListener(eventChannels.menu, menuChannelEvents.gameContinue, 
		                                   new gameEventHandler(onGameContinue));
	}

	void sendEvent(AnalyticsCustomEvent toSend)
	{
		// Order matters: wrapping comes first so the decorator's SendEvent runs, and prepareData
		// fills the contents before SendEvent reads them.
		toSend = addAnalytics(toSend);
		
		toSend.prepareData();
		
		toSend.SendEvent();
	}

	AnalyticsCustomEvent addAnalytics(AnalyticsCustomEvent toSend)
	{
		if(useUnityAnalytics )
			toSend = new unityAnalyticsCustomEvent(toSend);
		return toSend;
	}

	/// <summary>
	/// Static entry point for other code. It needs instance set by Awake, or it fails with a null
	/// reference.
	/// </summary>
	public static void sendDeathEvent(string ContextOfDeath, Enum patternOfDeath, int obstacleOfDeath, int lanesAtTimeOfDeath)
	{
		instance.sendEvent(new DeathEvent(new plainCustomEvent(), ContextOfDeath, patternOfDeath,
		                                  obstacleOfDeath, lanesAtTimeOfDeath));
	}

	public void onGameOver(System.Object o,eventArgExtend e)
	{
		// The event is built on the next frame, so score, lane times and equipped skin are read
		// then, not at the moment gameOver is broadcast.
		UniqueCoroutine.executeInNextFrame(this,()=>
		                                   instance.sendEvent(new GameOverEvent(new plainCustomEvent(), 
		                                                                        scoreKeeper.instance.Score,
		                                                                        scoreKeeper.instance.TotalScore, 
		                                                                        trackKeeper.instance.AggregateLanesTimes,
		                                                                        skinDataHolder.Equipped.id)));
	}

	public void onGameStart(System.Object o, eventArgExtend e)
	{
		UniqueCoroutine.executeInNextFrame(this,()=>
		                                   instance.sendEvent(new GameStartEvent(new plainCustomEvent(),
		                                                       skinDataHolder.Equipped.id)));
	}

	public void onGameContinue(System.Object o, eventArgExtend e)
	{
		UniqueCoroutine.executeInNextFrame(this,()=>
		                                   instance.sendEvent(new GameContinueEvent(new plainCustomEvent(), 
																scoreKeeper.instance.Score,
		                                   								scoreKeeper.instance.TotalScore, 
                                                                        trackKeeper.instance.AggregateLanesTimes,
		                                   								skinDataHolder.Equipped.id)));
	}
}
