/*
 * Waits the set delay after Start, then loads the chosen level through extendLevelNames.
 */
using System.Collections;
using UnityEngine;

public class delayedLoadLevelOnStart : MonoBehaviour
{
    [SerializeField]
    private LevelNames levelToLoad;

    [SerializeField]
    private float delay;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        extendLevelNames.loadLevel(levelToLoad);
    }
}
