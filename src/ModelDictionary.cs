/*
 * A ScriptableObject asset listing skin model prefabs, each paired with its id, description and
 * icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelDictionary : ScriptableObject {

    public List<skinIDCouple> skinModelList = new List <skinIDCouple>();
}

[System.Serializable]
public class skinIDCouple{
    public GameObject skin;
    public skinId id;
    public string description;
    public Sprite icon;
	
}
