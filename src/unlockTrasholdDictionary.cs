/*
 * An asset holding a list that pairs each skinId with its trashold value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class skinTrasholdCouple{
	public skinId id;
	public int trashold;
}

public class unlockTrasholdDictionary: ScriptableObject{
	public List<skinTrasholdCouple> levelTrasholdList = new List<skinTrasholdCouple>();
}
