using System;
    
//passa argomenti alla funzioni di esecuzione degli eventi



public class eventArgExtend : EventArgs 
{
}


// ogni arg type dovrà estendere EventArgs
public class introOverEventData : eventArgExtend
{
	/// <summary>
	/// Broadcasts pass the base type, so listeners cast to read this.
	/// </summary>
	public int Id;
}

public class vector3EventData : eventArgExtend
{
	public UnityEngine.Vector3 vec;
}

public class GOEventArg : eventArgExtend
{
	public UnityEngine.GameObject gameObjectArg;
}

public class scoreEventArg  : eventArgExtend
{
	public scoreKeeper.scoreIncreaseType scoreType;
}
public class trackEventArg : eventArgExtend
{
	public trackKeeper.trackedEventType trackType;
	/// <summary>
	/// What this amount measures depends on trackType.
	/// </summary>
	public float amount;
}
