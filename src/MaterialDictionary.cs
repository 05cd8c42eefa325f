/*
 * Asset holding a list of sprite sets, each with a threshold value and a transition sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class MaterialDictionary : ScriptableObject {
    public List<bgDistanceCouple> bgMaterialList = new List<bgDistanceCouple>();
}

[System.Serializable]
public class bgDistanceCouple
{
	public List<Sprite> material;
	public float trashold=0;
    public Sprite transition;
}
