/*
 * Fires the animator's Sbarella trigger when a collider tagged Player enters.
 */
using UnityEngine;

public class lampada_hit_manager : MonoBehaviour {
	[SerializeField]
	private Animator anim;


	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			this.anim.SetTrigger("Sbarella");
		}
			
	}
}
