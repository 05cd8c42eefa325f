/*
 * Cross fader that shows a button only after a fade-in has run its full duration, and hides it at
 * once on fade-out or preset.
 */
using UnityEngine;
using System.Collections;

public class UICrossFaderWithButton : UICrossFader {

    [SerializeField]
    protected GameObject button;
    
    public override void fadeIn()
    {
        base.fadeIn();
        StartCoroutine(ActivateDelayed());
    }    

    private IEnumerator ActivateDelayed()
    {
        yield return new WaitForSeconds(duration);
        button.SetActive(true);
    }

    public override void fadeOut()
    {
        base.fadeOut();
        // Cancels a pending ActivateDelayed, so fading out before the duration elapses keeps the
        // button hidden.
        StopAllCoroutines();
        button.SetActive(false);
    }
    public override void preset(bool isIn)
    {
        base.preset(isIn);
        StopAllCoroutines();
        button.SetActive(isIn);
    }
}
