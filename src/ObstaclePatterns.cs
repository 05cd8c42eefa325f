/*
 * Obstacle pattern identifiers: none, five each of reward, easy, normal and hard, plus bonus
 * patterns; skins reweight them as dictionary keys.
 */
using UnityEngine;

public enum ObstaclePatterns{
    none,
    reward1,
    reward2,
    reward3,
    reward4,
    reward5,
    easy1,
    easy2,
    easy3,
    easy4,
    easy5,
    normal1,
    normal2,
    normal3,
    normal4,
    normal5,
    hard1,
    hard2,
    hard3,
    hard4,
    hard5,
    firebomb,
    shield,
    mariostar,
    warp
}
