/*
 * Logs a message at start when the Everyplay SDK reports support.
 */
using UnityEngine;

public class EveryplayManager : MonoBehaviour
{
	void Start()
	{
		if (Everyplay.IsSupported())
		{
			Debug.Log("Everyplay is supported ;)");
		}
	}
	
	void Update ()
	{
		
	}
}
