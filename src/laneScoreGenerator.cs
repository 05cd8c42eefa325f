/*
 * Awards periodic lane score for a row once the linked player's intro is over. The intro-over
 * event starts a uniquely named coroutine that shows the score label and then broadcasts a score
 * increase every clickLength seconds while the LaneAnimator status is normal. Disabling stops that
 * coroutine and hides the label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(LaneAnimator))]
public class laneScoreGenerator : MonoBehaviour
{
    private LaneAnimator statusHolder;
    [SerializeField]
    private GameObject referencePlayer;
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private GameObject scoreCanvas;

    /// <summary>
    /// The instance id of this object is appended to the name, so each row starts and stops only
    /// its own coroutine.
    /// </summary>
    private string scoreCoroutineName = "scn";
    [SerializeField]	private float clickLength = 1;

    public void Awake()
    {
        statusHolder = GetComponent<LaneAnimator>();
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, scoreUpdater);
    }

    void scoreUpdater(object o, eventArgExtend e)
    {
        // Intro-over events from other players are ignored by comparing instance ids.
        if ((e as introOverEventData).Id.Equals(referencePlayer.GetInstanceID()))
        {
			UniqueCoroutine.UCoroutine (this, scoreClick (), scoreCoroutineName + gameObject.GetInstanceID ());
        }
    }

    public void OnDisable()
    {
        UniqueCoroutine.StopUCoroutine(scoreCoroutineName + gameObject.GetInstanceID());
        scoreCanvas.SetActive(false);
    }

    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, scoreUpdater);
    }

    IEnumerator scoreClick()
    {
        showScore(scoreKeeper.scoreIncreaseType.laneClick);
        while (true)
        {
            yield return new WaitForSeconds(clickLength);
            // Ticks outside the normal status still wait but award nothing.
            if (statusHolder.status == LaneAnimator.rowStatus.norm)
            {
                signalScore(scoreKeeper.scoreIncreaseType.laneClick);
            }
        }
    }

    void signalScore(scoreKeeper.scoreIncreaseType type)
    {
        scoreEventArg e = new scoreEventArg();
        e.scoreType = type;
        eventHandlerManager.Broadcast(this, eventChannels.inGame, inGameChannelEvents.playerScoreIncrease, e);
    }

    private void showScore(scoreKeeper.scoreIncreaseType type)
    {
        // The label shows points per second, e.g. 2 points every 0.5 seconds shows +4.
        scoreText.text = "+"+Mathf.Round(scoreKeeper.getScoreForEvent(type)/clickLength);
        scoreCanvas.SetActive(true);
    }
}
