/*
 * Enemy that runs its death-by-attack effects when an entering collider passes checkImpact.
 */
using UnityEngine;

public class OnHitIncreaseScore : EnemyDeathManager {
	
	
	public void OnTriggerEnter(Collider other)
	{

		if(checkImpact(other)){
			processDeathByAttackEffects(other);
		}

	}
}
