using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base decorator: every member forwards to the wrapped event, so the whole chain shares one type
/// and one contents dictionary.
/// </summary>
public abstract class CustomEventDecorator : AnalyticsCustomEvent
{
	protected AnalyticsCustomEvent tempCustomEvent;
	public CustomEventDecorator(AnalyticsCustomEvent customEvent)
	{
		tempCustomEvent = customEvent;
	}

	public customEventType type
	{
		get{ return tempCustomEvent.type; }
		set{ tempCustomEvent.type = value; }
	}

	public Dictionary<string, System.Object> Contents
	{
		get{ return tempCustomEvent.Contents; }
	}

	public virtual void prepareData()
	{
		tempCustomEvent.prepareData();
	}

	public virtual void SendEvent()
	{
		tempCustomEvent.SendEvent();
	}

	public void addToDictionary(customEventParameter id, System.Object o)
	{
		tempCustomEvent.addToDictionary(id,o);
	}
}
