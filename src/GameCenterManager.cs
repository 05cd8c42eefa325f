using UnityEngine;

/// <summary>
/// The platform leaderboard. Made on first use, when it signs the local user in once.
/// </summary>
public class GameCenterManager
{
	private static GameCenterManager instance;

	public static GameCenterManager Instance
	{
		get
		{
			if (instance == null)
				instance = new GameCenterManager();
			return instance;
		}
	}

	private GameCenterManager()
	{
		Social.localUser.Authenticate(success => Debug.Log("GameCenterManager authentication: " + success));
	}

	public void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public void ReportBestScore(int score)
	{
		Social.ReportScore(score, GPGSIds.leaderboard_best_score, success => Debug.Log("GameCenterManager best score " + score + " reported: " + success));
	}
}
