using UnityEngine;

//enum per i nomi delle scene, da usare con il metodo statico loadLevel

public enum LevelNames{
	menuScene,
	gameScene,
	storeScene,
	leaderboardScene,
	levelSelectionScene,
	loadingScene,
	Prototype_pask,

	jumpEyesTest,
	shaderOverdrawTryout,
	PreLoader,
	Prototype_privitor,
	leaderboardTest,
	HintScreen,
	skinShowOff,
	prova2
}

/// <summary>
/// Loads the scene whose name equals the member's name, so members must match scene names exactly.
/// </summary>
public static class extendLevelNames{
	public static void loadLevel(this LevelNames name){
		Application.LoadLevel (name.ToString ());
	}
}
