/*
 * Runs the scene that shows off a newly unlocked skin. Awake takes the first skin from the
 * show-off queue, equips it, and fills its description, icon and next-button sprite. The Start
 * coroutine animates the camera's zoom and position along curves and makes the player attack after
 * attackDelay. After stopDelay it plays the skin pose, raises the lower panel and stops the trail
 * particles. The continue button loads yesLevelupLoad while skins remain queued, otherwise
 * noLevelupLoad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SmartLocalization;

using UnityEngine.UI;

public class ShowOffManager : MonoBehaviour
{

   
    [SerializeField]
    float attackDelay = 2f;
    [SerializeField]
    float stopDelay = 1f;

    [SerializeField]
    bonusTimerCurve stopper;

    [SerializeField]
    Animator anim;
    [SerializeField]
    Animator sciarpaAnim;

    [SerializeField]
    ParticleSystem trail;

    [SerializeField]
    playerParticleManager particleManager;

    [SerializeField]
    PlayerManager playerManager;

    [SerializeField]
    timerCurve camMovement;

    [SerializeField]
    timerCurve camYPosValue;
    [SerializeField]
    timerCurve camXPosValue;

    [SerializeField]
    Camera cam;

    [SerializeField]
    LevelNames noLevelupLoad;
    [SerializeField]
    LevelNames yesLevelupLoad;

    [SerializeField]
    Text descriptionField;

    [SerializeField]
    Image skinIcon;

    [SerializeField]
    Animator LowPanelAnimator;

    [SerializeField]
    Image nextButton;

    [SerializeField]
    Sprite skinButtonIcon;

    [SerializeField]
    Sprite showoffButtonIcon;

    bool debug = false;

    void Awake()
    {
        skinDataHolder.setEquipped = skinDataHolder.unlockedSkinsToShowoff[0];
        if (debug)
            Debug.Log("to show: "+skinDataHolder.unlockedSkinsToShowoff[0]+" equipped:"+skinDataHolder.Equipped.id );
        skinIDCouple currentSkin = skinDataHolder.instance.modelDict[skinDataHolder.unlockedSkinsToShowoff[0]];
        // Removed before prepareButtonImage, so the count there is the number of skins still
        // waiting after this one; an empty queue makes the earlier [0] lookups throw.
        skinDataHolder.unlockedSkinsToShowoff.RemoveAt(0);

        descriptionField.text = LanguageManager.Instance.GetTextValue(currentSkin.description);
        skinIcon.sprite = currentSkin.icon;
        prepareButtonImage();
    }

    IEnumerator Start()
    {

        // Hides the in-lane GUI found by a fixed child path; if the hierarchy differs, FindChild
        // returns null and this line throws.
        transform.GetChild(0).FindChild("Player").GetChild(0).FindChild("InlaneGuiElems").gameObject.SetActive(false);

        startCamMovement();
        startCamVerticalMovement();

        yield return new WaitForSeconds(attackDelay);
        playerManager.MakeAttack();
        yield return new WaitForSeconds(stopDelay);

        StartSkinPose();
        LowPanelAnimator.SetTrigger("ActivateAnimation");
        StopEverything();

    }

    void startCamMovement()
    {
        camMovement.Reset();
        UniqueCoroutine.doUntil(this,
        () =>
        {
            camMovement.updateTime();
            cam.orthographicSize = camMovement.CurrentValue;
        }, () => { return !camMovement.isOver; });
    }

    void startCamVerticalMovement()
    {
        camYPosValue.Reset();
        camXPosValue.Reset();
        UniqueCoroutine.doUntil(this,
        () =>
        {
            float lastY = camYPosValue.CurrentValue;
            float lastX = camXPosValue.CurrentValue;
            camYPosValue.updateTime();
            camXPosValue.updateTime();
            // Moves by the change in curve values since the last frame, so the camera ends offset
            // from its start by the curves' total change; the loop ends when the Y curve is over,
            // whatever the X curve's state.
            cam.transform.Translate(camXPosValue.CurrentValue - lastX, camYPosValue.CurrentValue - lastY, 0);
        }, () => { return !camYPosValue.isOver; });
    }

    void StartSkinPose()
    {
        // The fifth child under the player's first child is taken as the current skin model.
        Transform currentModel = transform.GetChild(0).FindChild("Player").GetChild(0).GetChild(4);
        anim = currentModel.GetComponent<Animator>();
        sciarpaAnim = currentModel.GetComponent<playerLocalAnimManager>().all_sciarpaAnimController;
        anim.SetTrigger("showOffOver");
        sciarpaAnim.SetTrigger("showOffOver");
        stopper.Reset();
        UniqueCoroutine.doUntil(this,
        () =>
        {
            stopper.updateTime();
        }, () => { return true ; });
        AlleyDataHolder.instance.speedTimer = stopper;
        
    }




    void StopEverything()
    {
        particleManager.enabled = false;
        trail.enableEmission = false;
    }



    public void OnContinueButtonClicked()
    {
        if (skinDataHolder.unlockedSkinsToShowoff.Count > 0)
        {
            extendLevelNames.loadLevel(yesLevelupLoad);
        }
        else
        {
            extendLevelNames.loadLevel(noLevelupLoad);
        }
    }

    public void prepareButtonImage()
    {
        if (skinDataHolder.unlockedSkinsToShowoff.Count > 0)
        {
            nextButton.sprite = showoffButtonIcon;
        }
        else
        {
            nextButton.sprite = skinButtonIcon;
        }
    }
}
