/*
 * Each frame, mirrors the linked status components onto the Animator: attack status fires the
 * attack trigger, and die status fires die after choosing a death animation number.
 */
using UnityEngine;

public class enemyLocalAnimManager : MonoBehaviour {
	[SerializeField]
	private OnHitStartAttack OHDL;
	[SerializeField]
	private OnPassIncreaseScore OPIS;
	
	[SerializeField]
	private Animator anim;

	[SerializeField]
	private bool isOnPedana;
	
	void Update () {
		if(this.OHDL.enemyStatuVar==OnHitStartAttack.enemyStatus.attack)
		{
			this.startAttack();
		}
		if(this.OPIS.enemyStatus2Var==EnemyDeathManager.enemyStatus2.die)
		{
			this.startDeath();
		}
	}
	
	private void startAttack()
	{
		
		this.anim.SetTrigger("attack");
		
		
	}
	
	private void startDeath()
	{
		int dieAnimNum=0;

		// Integer Range excludes the top, so on a pedana the number is 1 or 2, otherwise 1 to 4.
		if (isOnPedana) {
			dieAnimNum = UnityEngine.Random.Range(1,3);
						
		}
		else  {
			dieAnimNum = UnityEngine.Random.Range(1,5);
		}

		this.anim.SetInteger("die_anim_num", dieAnimNum);
		this.anim.SetTrigger("die");
	}
}
