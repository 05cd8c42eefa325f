/*
 * Lets the inspector pick one event, as a channel plus an event of that channel, and react to it.
 * EventPicker.Selected turns the pair into the chosen enum value. EventReactionScript subscribes
 * reaction to that value in Awake and unsubscribes in OnDestroy, and subclasses override reaction.
 */
using UnityEngine;
using System;

[Serializable]
public class EventPicker
{
	/// <summary>
	/// These strings match the names of the fields below.
	/// </summary>
	public const string channelVarName = "channel";
	public const string inGameVarName = "inGame";
	public const string menuVarName = "menu";

	public eventChannels channel;
	public inGameChannelEvents inGame; 
	public menuChannelEvents menu;

	public Enum Selected
	{
		get
		{
			switch(channel)
			{
				case eventChannels.menu:
					return menu;
				case eventChannels.inGame:
					return inGame;
				// Any other channel logs an error and returns the channel value itself.
				default:
					Debug.LogError("EventPicker was passed an unimplemented channel!!! " + channel.ToString());
					return channel;
			}
		}
	}
}

public class EventReactionScript : MonoBehaviour
{	
	[SerializeField]
	private EventPicker reactTo;

	[SerializeField]
	private bool debug = false;

	public void Awake()
	{	
		eventHandlerManager.AddListener(reactTo.channel, reactTo.Selected,
		                                new gameEventHandler(reaction));
	}

	public virtual void reaction(System.Object o, eventArgExtend e)
	{
		if(debug)
			Debug.Log("EventReactionScript reaction to " + reactTo.channel + "/" + reactTo.Selected);
	}

	public void OnDestroy()
	{
		eventHandlerManager.RemoveListener(reactTo.channel, reactTo.Selected,
		                                new gameEventHandler(reaction));
	}
}
