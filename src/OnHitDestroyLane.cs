/*
 * Obstacle trigger that hits the player only when the player enters in the same lane as
 * laneToDestroy. The equipped skin processes the hit, the linked score script is marked as hit and
 * a random attack clip plays.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class OnHitDestroyLane : MonoBehaviour {
	[SerializeField]
	private OnPassIncreaseScore scoreScript;
	public GameObject laneToDestroy;

	[SerializeField]
	private RandomClipSelector attackSound;
	
	private string contextName;
	private System.Enum PatternName;
	private int patternNumber;
	
	[SerializeField]
	private AudioSource audioSource;
	
	/// <summary>
	/// Stores the context, pattern and number that sendDeathAnalytics later reports with the
	/// current lane count.
	/// </summary>
	public void setAnalyticsData(string contextName, System.Enum PatternName, int patternNumber)
	{
		this.contextName = contextName;
		this.PatternName = PatternName;
		this.patternNumber = patternNumber;
	}
	
	public void sendDeathAnalytics()
	{
		AnalyticsManager.sendDeathEvent(contextName, PatternName, patternNumber, AlleyDataHolder.currentLanes);
		if(AnalyticsManager.instance.debugAnalytics)
			Debug.Log("sendDeathAnalytics Called");
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag.Equals(Tags.Player.ToString()))
		{
			
			PlayerManager player = other.GetComponentInParent<PlayerManager>();
			
			// With debugImmunity set, no hit is processed at all, the same as for a player in
			// another lane.
			if(!BalanceChecker.instance.debugImmunity && player.IsSameLane(this.laneToDestroy))
			{
		

				skinDataHolder.Equipped.processHit(player,this.laneToDestroy,this);
			
				scoreScript.hasBeenHit=true;
				showEffects();
			
			}
		}
	}

	protected virtual void showEffects(){
		audioSource.clip=attackSound.Clip;
		audioSource.Play();
	}

}
