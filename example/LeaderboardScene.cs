using UnityEngine;
using UnityEngine.UI;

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
        // The rows of the board, laid out top to bottom.
        GameObject entry = UI("LeaderboardEntry", Driver.Prefab("LeaderboardEntryPrefab").transform);
        entry.AddComponent<Text>().raycastTarget = false;
        UIListLoadOnStart list = UI("LeaderboardList", c, 0.3f, 0.2f, 0.7f, 0.75f).AddComponent<UIListLoadOnStart>();
        Set(list, "ListElem", entry);
        list.size = 5;
        Set(list, "elementSize", 0.15f);
        Set(list, "initialMargin", 0.05f);
        Set(list, "padding", 2f);
        LoadBtn("BackToStoreButton", c, "back", 0.02f, 0.88f, 0.17f, 0.98f, LevelNames.storeScene);
    }
}
