/*
 * Moves the physicalPlayer transform up and down in a jump, using a four-state machine driven by
 * tap input. Once the intro-over event for this GameObject arrives, a coroutine runs once per
 * frame. It reads the state, samples one of three AnimationCurves at the elapsed phase time and
 * writes the result as a height offset above the rest height captured in Awake. A jump starts only
 * on a tap that follows a release. The static isJumping flag tells other scripts, such as
 * PlayerManager, whether a jump is under way.
 */
using UnityEngine;
using System.Collections;

public class JumpExecutor : MonoBehaviour {

    public enum jumpState { none, starting, stalling,ending};

    public float smallJumpTrashold = 0f;

    ///////////////////CURVE FOR JUMP
    public jumpState state = jumpState.none;
    /// <summary>
    /// Elapsed time in the current phase; it is reset to 0 whenever a phase ends or a jump begins.
    /// </summary>
    private float jumpTimeSoFar = 0f;

	[SerializeField]private float baseHeight = 0;

	/// <summary>
	/// Set to true once the tap is released. A new jump needs it true, so holding the tap through a
	/// landing never chains a second jump.
	/// </summary>
	private bool interruptedInput = false;

    public AnimationCurve startJump;
    public AnimationCurve stall;
    public AnimationCurve endJump;

    public Transform physicalPlayer;
    /// <summary>
    /// Static, so every JumpExecutor shares it; PlayerManager reads it to switch between run and
    /// jump.
    /// </summary>
    public static bool isJumping = false;

    public string jumpCoroutineName = "jcn";

    private void Awake()
	{
        // Rest height; every curve value is added to it, so the curves describe offsets from this
        // height.
        baseHeight = physicalPlayer.localPosition.y;

        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, JumpUpdater);
    }
	
	public void OnEnable()
	{
        state = jumpState.none;

        interruptedInput = false; //debug per impedire salti se il player parte tappando
	}

    private void JumpUpdater(System.Object o, eventArgExtend e)
    {
        introOverEventData trueE = e as introOverEventData;
        if (trueE.Id.Equals(this.gameObject.GetInstanceID()))
        {
            // The coroutine is keyed by name plus instance ID, the same key OnDisable uses to stop
            // it.
            UniqueCoroutine.UCoroutine(this,JumpUpdate(), this.jumpCoroutineName + this.gameObject.GetInstanceID());
        }
    }

    private IEnumerator JumpUpdate()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            switch (this.state)
            {
                case jumpState.none:
                    setPlayerHeight(0);
                    checkInputAndInitializeJump();
                    isJumping = false;
                    break;
                case jumpState.starting:
                    isJumping = true;
                    checkStillTapping();
                    // Time is added after sampling, so each phase's first frame samples its curve
                    // at or near 0.
                    executeJumpPhase(this.startJump,jumpState.stalling);

                    updateJumpTime();
                    break;
                case jumpState.stalling:
                    checkStillTapping();
                    keepStalling();

                    updateJumpTime();
                    break;
                case jumpState.ending:
                    executeJumpPhase(this.endJump,jumpState.none);

                    updateJumpTime();
                    checkStillTapping();
                    break;
                //default: impossible
            }
        }
        
    }

    public void OnDisable()
    {
        UniqueCoroutine.StopUCoroutine(this.jumpCoroutineName + this.gameObject.GetInstanceID());
    }

    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.playerIntroOver, JumpUpdater);
    }


    //AUXILIARY FUNCTIONS
    void checkStillTapping()
    {
        if (!InputManager.instance.IsTapping && !interruptedInput)
        {
            interruptedInput = true;
        }
    }

    void checkInputAndInitializeJump()
    {
        checkStillTapping();

        if (InputManager.instance.IsTapping && interruptedInput)
        {
            state = jumpState.starting;
            interruptedInput = false;
            jumpTimeSoFar = 0;

            executeJumpPhase(this.startJump, jumpState.stalling);
        }
    }

    void keepStalling()
    {
        if(!interruptedInput)
        {
            executeJumpPhase(this.stall, jumpState.ending);
        }
        else
        {
            // Releasing the tap during the stall cuts the stall short and starts the descent curve
            // on this same frame.
            this.state = jumpState.ending;
            this.jumpTimeSoFar = 0;
            executeJumpPhase(this.endJump,jumpState.none);
        }
    }

    void updateJumpTime()
    {
        jumpTimeSoFar += Time.deltaTime;
    }

    void executeJumpPhase(AnimationCurve curve, jumpState nexState)
    {
        // Stalling uses raw elapsed time; the other phases run faster as the score grows. Example:
        // linearXPIncrement 0.5 and Score 2000 give a factor of 1 + 0.5 × 2000 / 1000 = 2, so 0.3
        // s elapsed samples the curve at 0.6.
        float phaseTime = state == jumpState.stalling ? jumpTimeSoFar : jumpTimeSoFar * ( 1 + (AlleyDataHolder.instance.linearXPIncrement * scoreKeeper.instance.Score / 1000));
        if (phaseTime <= UtilityMods.duration(curve))
        {
            setPlayerHeight(curve.Evaluate(phaseTime));

        }
        else
        {
            // Past the curve's end, the next phase starts from time 0 and the height is pinned to
            // the curve's last value, so a late frame cannot leave it at an overshot point.
            this.jumpTimeSoFar = 0;
            state = nexState;

            setPlayerHeight(UtilityMods.lastValue(curve));
        }
    }

    void setPlayerHeight(float y)
    {
        physicalPlayer.localPosition = new Vector3(physicalPlayer.localPosition.x,
                                                     y + this.baseHeight,
                                                     physicalPlayer.localPosition.z);
    }
}
