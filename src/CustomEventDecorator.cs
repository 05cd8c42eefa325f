/*
 * Base for wrappers around an AnalyticsCustomEvent. Type, contents, preparation, sending and
 * additions all forward to the wrapped event, so a chain shares one type and one dictionary.
 * Subclasses override prepareData or SendEvent to add work around the forwarded call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class CustomEventDecorator : AnalyticsCustomEvent
{
	protected AnalyticsCustomEvent decoratedEvent;
	public CustomEventDecorator(AnalyticsCustomEvent customEvent)
	{
		decoratedEvent = customEvent;
	}

	public customEventType type
	{
		get{ return decoratedEvent.type; }
		set{ decoratedEvent.type = value; }
	}

	public Dictionary<string, System.Object> Contents
	{
		get{ return decoratedEvent.Contents; }
	}

	public virtual void prepareData()
	{
		decoratedEvent.prepareData();
	}

	public virtual void SendEvent()
	{
		decoratedEvent.SendEvent();
	}

	public void addToDictionary(customEventParameter id, System.Object o)
	{
		decoratedEvent.addToDictionary(id,o);
	}
}
