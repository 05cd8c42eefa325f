using UnityEngine;

// leaderboardScene: the button that opens the platform leaderboard and a button back to the store
// (the back key goes there too, through BackButtonHandler).
public static partial class Scenes
{
    static void LeaderboardScene()
    {
        Transform c = Canvas("LeaderboardCanvas");
        EventSystemObject();
        LocTxt("LeaderboardTitle", c, "leaderboard", 0.3f, 0.8f, 0.7f, 0.9f);
        LeaderboardBtn(c);
        LoadBtn("BackToStoreButton", c, "back", 0.02f, 0.88f, 0.17f, 0.98f, LevelNames.storeScene);
    }
}
