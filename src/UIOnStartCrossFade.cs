/*
 * On start, snaps the graphic to its out alpha, fades it in, and after timeBetweenFade optionally
 * fades it out again.
 */
using UnityEngine;
using System.Collections;

public class UIOnStartCrossFade : UICrossFader {
    [SerializeField]
    private bool alsoFadeAway;
    [SerializeField]
    private float timeBetweenFade;
    IEnumerator Start()
    {
        preset(false);
        fadeIn();
        yield return new WaitForSeconds(timeBetweenFade);
        if (alsoFadeAway)
        {
            fadeOut();
        }
        
    }
}
