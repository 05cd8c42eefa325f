/*
 * Makes the player attack when a collider tagged as an obstacle enters this trigger.
 */
using UnityEngine;

public class onHitPlayAttack : MonoBehaviour {
	[SerializeField]private PlayerManager manager;

	public void OnTriggerEnter(Collider other){
        if (other.tag.Equals (Tags.Obstacle.ToString())) {
			this.manager.MakeAttack ();
		}
	}
}
