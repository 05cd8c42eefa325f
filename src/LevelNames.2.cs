using UnityEngine;

public enum LevelNames{
    PreLoader,
    gameScene,
    leaderboardScene,
    storeScene,
    Prototype_privitor,
    leaderboardTest,
    HintScreen,
    skinShowOff,
    prova2
}
