/*
 * Fires the Animator's die trigger on every frame in which the linked OPIS component reports the
 * die status.
 */
using UnityEngine;

public class enemy2LocalAnimManager : MonoBehaviour {
	[SerializeField]
	private OnHitIncreaseScore OPIS;
	
	[SerializeField]
	private Animator anim;
	
	void Start () {
	}
	
	void Update () {
		if(this.OPIS.enemyStatus2Var==EnemyDeathManager.enemyStatus2.die)
		{
			this.startDeath();
		}
	}
	
	private void startDeath()
	{
		
		this.anim.SetTrigger("die");
	}
}
