/*
 * Each frame, turns an Escape press into a per-scene action: the game and Prototype_pask scenes
 * quit, leaderboard goes to store, store goes to game, and other scenes ignore it.
 */
using UnityEngine;

public class BackButtonHandler : MonoBehaviour{

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			switch (UtilityMods.ToEnum<LevelNames>(Application.loadedLevelName)) {
			case LevelNames.gameScene:
				Application.Quit ();
				break;
			case LevelNames.leaderboardScene:
				extendLevelNames.loadLevel (LevelNames.storeScene);
				break;
			case LevelNames.storeScene:
				extendLevelNames.loadLevel(LevelNames.gameScene);
				break;
			case LevelNames.Prototype_pask:
				Application.Quit();
				break;
			}

		}
	}

}
