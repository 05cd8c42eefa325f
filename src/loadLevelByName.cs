/*
 * Loads the configured level when load is called. It loads at once if delay is zero or negative,
 * and otherwise waits delay seconds in a coroutine first.
 */
using UnityEngine;
using System.Collections;

public class loadLevelByName : MonoBehaviour
{

    [SerializeField]
    private LevelNames level;

    [SerializeField]
    private float delay;

    public void load()
    {
        if (delay <= 0f)
        {
            extendLevelNames.loadLevel(level);
        }
        else
        {
            StartCoroutine(loadDelayed());
        }
    }

    private IEnumerator loadDelayed()
    {
        yield return new WaitForSeconds(delay);

        extendLevelNames.loadLevel(level);
    }
}
