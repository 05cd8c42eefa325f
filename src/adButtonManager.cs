/*
 * Drives the rewarded-ad button. When enabled, it can run a countdown slider that ends by showing
 * the end-game panel and broadcasting closeContinue. A click stops that countdown, asks adManager
 * to show the ad, and broadcasts the same close event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class adButtonManager : MonoBehaviour {
    [SerializeField]
    private Button playAdButton;
    [SerializeField]
    private bool controlView;
    [SerializeField]
    private bool useTimer;
    [SerializeField]
    private float startDelay = 0.3f;
    [SerializeField]
    private float watchTime = 3;
    [SerializeField]
    private Slider timerSlider;
    [SerializeField]
    private ContinueGameGUIManager ContinueManager;
   

    public void OnEnable()
    {
        if (useTimer)
        {
            // Keyed by this component's instance id so that adButtonClicked can stop the same
            // countdown.
            UniqueCoroutine.UCoroutine(this, timerSliderAd(), GetInstanceID().ToString());
        }
    }

    private IEnumerator timerSliderAd()
    {
        yield return new WaitForSeconds(startDelay);
        float startTime = Time.time;
        while (Time.time < startTime + watchTime)
        {            
            // The slider falls from 1 to 0. With watchTime 3, one second in it reads 1 - 1/3,
            // about 0.67.
            timerSlider.value = 1f-(Time.time - startTime)/watchTime;
            yield return new WaitForEndOfFrame();
        }
        ContinueManager.ShowEndGamePanel();
        eventHandlerManager.Broadcast(this, eventChannels.menu, menuChannelEvents.closeContinue, new eventArgExtend());
    }

    void Update()
    {
        if (controlView)
        {
            // Polled every frame so the button is shown only while adManager reports an ad can be
            // shown.
            playAdButton.gameObject.SetActive(adManager.instance.CanShow());
        }
    }

    public void adButtonClicked()
    {
        UniqueCoroutine.StopUCoroutine(GetInstanceID().ToString());
        adManager.instance.ShowRewardedAd();        
        if (controlView)
        {
            playAdButton.interactable = false;
        }
        eventHandlerManager.Broadcast(this, eventChannels.menu, menuChannelEvents.closeContinue, new eventArgExtend());
    }
}
