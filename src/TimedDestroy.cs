/*
 * Destroys its own GameObject the set number of seconds after Start.
 */
using UnityEngine;

public class TimedDestroy : MonoBehaviour {
	
	public float delay;
	
	private void Start () {
		Destroy (this.gameObject, delay);
	}
}
