/*
 * Attaches a score popup under a parent at an offset, scaled to 0.01, showing "+" and the rounded
 * score for the event type; StartAnimation then fires its trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class popupInitializer : MonoBehaviour {
	[SerializeField]
	private Animator ScorePopupAnimator;
	[SerializeField]
	private Text score;
	[SerializeField]
	private string popupTriggerName= "EnemyDead";
	
	public void initialize(Transform parent, Vector3 ScorePopupOffset, scoreKeeper.scoreIncreaseType scoretype)
	{
		transform.SetParent(parent);
		UtilityMods.ResetRototraslation(transform);
		transform.localScale=Vector3.one*0.01f;
		transform.localPosition=ScorePopupOffset;
		// A score of 12.6 shows as +13.
		score.text="+"+Mathf.Round(scoreKeeper.getScoreForEvent(scoretype));
	}
	
	public void StartAnimation()
	{
		ScorePopupAnimator.SetTrigger(this.popupTriggerName);
	}
}
