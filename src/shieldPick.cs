/*
 * Pickup that passes the player's PlayerManager to skinDataHolder.demonicSetupPlayer.
 */
using UnityEngine;

public class shieldPick : pickBonusManager {
	
	protected override void specificEffect(Collider other){
	
		PlayerManager p = other.GetComponentInParent<PlayerManager>();
			skinDataHolder.demonicSetupPlayer(p);
	}
}
