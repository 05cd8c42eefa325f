/*
 * Innermost analytics event: it holds the event type and a contents dictionary, and on send it
 * only checks the type and logs when debugging.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class plainCustomEvent : AnalyticsCustomEvent 
{
	customEventType Type = customEventType.notSet;

	/// <summary>
	/// Static, so all instances share this one dictionary. prepareData clears it, and Add in
	/// addToDictionary throws on a repeated parameter.
	/// </summary>
	static Dictionary<string,object> contents = new Dictionary<string,object>();

	public customEventType type{
		get {return Type;}
		// Only the first assignment takes effect; later ones log an error and keep the first type.
		set {
			if (Type == customEventType.notSet)
				Type = value;
			else{
				Debug.LogError("Dichiarazione inconsistente per customEvent, " +
				               "sono stati passati due tipi di evento alla catena dei decorator");
			}
		}
	} 
	
	public Dictionary<string,object> Contents
	{
		get{return contents;}
	}
	
	public void SendEvent()
	{
		if (type == customEventType.notSet)
			Debug.LogError("Tentativo di invio di un evento mal formattato, tipologia evento non impostata");
		if(AnalyticsManager.instance.debugAnalytics)
			Debug.Log("plainCustomEvent.SendEvent");
	}
	
	public void addToDictionary(customEventParameter id, System.Object o)
	{
		contents.Add(id.ToString(),o);
	}
	
	public void prepareData()
	{
		contents.Clear();
		if(AnalyticsManager.instance.debugAnalytics)
			Debug.Log("plainCustomEvent.prepareData");
	}
}
