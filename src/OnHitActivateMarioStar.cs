/*
 * Pickup that activates the shared speed timer bonus and records its end time, now plus
 * marioStarBonusDuration.
 */
using UnityEngine;

public class OnHitActivateMarioStar : pickBonusManager {

	public static float marioStarBonusDuration;

	protected override void specificEffect(Collider other){

		AlleyDataHolder.instance.speedTimer.activateBonus(marioStarBonusDuration);
		
		skinData.profileData.mariostarTimeLimit=Time.time+marioStarBonusDuration;
		
	}
}
