/*
 * On click, asks the Game Center manager to show the leaderboard.
 */
using UnityEngine;

public class LeaderboardButton : MonoBehaviour
{
	public void OnClick()
	{
		GameCenterManager.Instance.ShowLeaderboard();
	}
}
