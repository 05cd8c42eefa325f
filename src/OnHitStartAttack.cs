/*
 * Switches the enemy to attack when the player enters its trigger and, if particles are enabled,
 * spawns the attack effect parented at the spawn point and matching its position and rotation;
 * OnEnable resets the state to idle.
 */
using UnityEngine;

public class OnHitStartAttack : MonoBehaviour {
	[SerializeField]
	private GameObject attackParticleEffect;
	[SerializeField]
	private Transform positionToSpawnAttackEffect;
	public enemyStatus enemyStatuVar;
	
	public void OnEnable(){
		this.enemyStatuVar=enemyStatus.idle;
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag.Equals(Tags.Player.ToString()))
		{
			this.enemyStatuVar=enemyStatus.attack;
			if(ParticleSwitch.MasterParticleSwitch){
				GameObject clone=GameObject.Instantiate(this.attackParticleEffect) as GameObject;
				clone.transform.parent=this.positionToSpawnAttackEffect;
				clone.transform.position=this.positionToSpawnAttackEffect.position;
				clone.transform.rotation=this.positionToSpawnAttackEffect.rotation;	
			}
		}
	}
	
	public enum enemyStatus{
		idle,attack
	}
}
