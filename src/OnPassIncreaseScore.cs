/*
 * Same death-by-attack handling as on hit, but run when a collider leaves the trigger.
 */
using UnityEngine;

public class OnPassIncreaseScore : EnemyDeathManager {
	
	public void OnTriggerExit(Collider other)
	{
		if(checkImpact(other)){
			processDeathByAttackEffects(other);
		}
	}
}
