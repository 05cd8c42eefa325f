/*
 * Plays intro.mp4 full screen, cancelable by input, then loads levelToLoad one second later in
 * game time.
 */
using System.Collections;
using UnityEngine;

public class PlayIntroVideo : MonoBehaviour
{

    [SerializeField]
    private LevelNames levelToLoad ;

    private IEnumerator Start()
    {
        Handheld.PlayFullScreenMovie("intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        yield return new WaitForSeconds(1f);
        extendLevelNames.loadLevel(levelToLoad);

    }

}
