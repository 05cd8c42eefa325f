/// <summary>
/// Event channels of eventHandlerManager; each has its own enum of events (see ChannelEnums).
/// </summary>
public enum eventChannels
{
	menu,
	inGame
}
