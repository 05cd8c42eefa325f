/// <summary>
/// Signature of every listener registered on eventHandlerManager.
/// </summary>
public delegate void gameEventHandler(object sender, eventArgExtend e);
