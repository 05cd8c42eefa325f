/*
 * Decorator that runs the wrapped event's SendEvent and then sends the shared contents to Unity
 * Analytics as a custom event named by the event type, logging them first when debugging.
 */
using UnityEngine;
using System;
using UnityEngine.Analytics;

public class unityAnalyticsCustomEvent : CustomEventDecorator
{
	public unityAnalyticsCustomEvent(AnalyticsCustomEvent customEvent) :base(customEvent)
	{
		if(AnalyticsManager.instance.debugAnalytics)
			Debug.Log("unityAnalyticsCustomEvent constructing");
	}

	public override void SendEvent()
	{
		base.SendEvent();
		if(AnalyticsManager.instance.debugAnalytics)
		{
			Debug.Log("unityAnalyticsCustomEvent SendEvent dictionary content:" + Contents.Count);
			UtilityMods.PrintToLog(Contents, "unityAnalytics custom event "+ type.ToString() +" dictionary field:");
		}
		Analytics.CustomEvent(type.ToString(),Contents);
	}
}
