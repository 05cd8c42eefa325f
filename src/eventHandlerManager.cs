using System;
using System.Collections.Generic;

/// <summary>
/// Static event bus: one list of handlers for each event of each channel.
/// </summary>
public static class eventHandlerManager
{
	private static Dictionary<eventChannels, Dictionary<Enum, List<gameEventHandler>>> handlers = buildTable();

	private static Dictionary<eventChannels, Dictionary<Enum, List<gameEventHandler>>> buildTable()
	{
		Dictionary<eventChannels, Dictionary<Enum, List<gameEventHandler>>> table = new Dictionary<eventChannels, Dictionary<Enum, List<gameEventHandler>>>();
		foreach (KeyValuePair<eventChannels, Array> channel in ChannelEnums.getChannelEnumList())
		{
			Dictionary<Enum, List<gameEventHandler>> events = new Dictionary<Enum, List<gameEventHandler>>();
			foreach (Enum eventId in channel.Value)
				events.Add(eventId, new List<gameEventHandler>());
			table.Add(channel.Key, events);
		}
		return table;
	}

	public static void AddListener(eventChannels channel, Enum eventId, gameEventHandler handler)
	{
		handlers[channel][eventId].Add(handler);
	}

	/// <summary>
	/// Removes one handler equal to the given one (same target and method).
	/// </summary>
	public static void RemoveListener(eventChannels channel, Enum eventId, gameEventHandler handler)
	{
		handlers[channel][eventId].Remove(handler);
	}

	/// <summary>
	/// Calls the event's handlers in the order they were added; handlers may add or remove
	/// listeners meanwhile, which counts from the next broadcast.
	/// </summary>
	public static void Broadcast(object sender, eventChannels channel, Enum eventId, eventArgExtend args)
	{
		foreach (gameEventHandler handler in handlers[channel][eventId].ToArray())
			handler(sender, args);
	}
}
