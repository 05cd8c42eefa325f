/*
 * Appends the instance id to the object's name on Awake, so copies get distinct names.
 */
using UnityEngine;

public class UniqueName : MonoBehaviour {	
	void Awake()
    {
        gameObject.name += gameObject.GetInstanceID();
    }
}
