/*
 * A serialized asset that lists, for each Pool value, a prefab, a box prefab and a warmup count.
 * initializeDict indexes the list by type, and a duplicate type makes Dictionary.Add throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Pools2Prefabs : ScriptableObject{

	public List<PoolObjectData> poolList;

	public Dictionary<Pool,GameObject> prefabDictionary;
	public Dictionary<Pool,GameObject> boxDictionary;

	public Dictionary<Pool,PoolObjectData> poolDict;

	public void initializeDict(){
		this.poolDict = new Dictionary<Pool, PoolObjectData> ();
		foreach (PoolObjectData elem in this.poolList) {
			this.poolDict.Add(elem.type,elem);
		}
	}

    
}



[Serializable]
public class PoolObjectData{
	public Pool type;
	public GameObject prefab;
	public GameObject box;
	public int warmupToLoad;
}

public class boxData : MonoBehaviour{
    public IPoolable owner;
}
