using System;
using UnityEngine;
using UnityEngine.Serialization;


/**
 * this script sits in the base parent of one lane, also containing the obstaclegenerator that will spawn obstacles
 * from the position it offsets from--it starts moving (positive slide) until the alleydataholder data is found to contain its id
 * once this check is positive the movement ceases and the gameobject reaches its destination (or is about to)
 * 
 * The actual exit movement happens this way:
 * a lane is sent a death order, it executes the outro effect, and is removed from the alleydataholder
 * once the outro is over the lane is removed as well
 */
[RequireComponent(typeof(AudioSource))]
public class LaneAnimator : MonoBehaviour {

    #region fields
    public float interpolationSpeed = 1f;

    public Transform Sipario;
    public Vector3 SiparioDisplacement;
    public AnimationCurve scaleEffectIntro;
    public AnimationCurve scaleEffectOutro;
    public AnimationCurve zAxisOutro;
    private float scaleEffectTimer;

    public Vector3 originDisplacement;

    public Action<GameObject> executeOnOutroOver;

    public enum rowStatus
    {
        entry,
        norm,
        outro
    };

    public rowStatus status;

    private int lastTargetPos;

    private Vector3 lastChangeTransform;
    //after this is set the scaleslide corresponds to the target displacement immediately
    public int initialPos = 0;

    private float interpolationFactor;

    [SerializeField]
    private rowParticleEffectManager particleManager;

    //id specifico di questa istanza del GO
    private int gameObjID;

    // Sfx for lane elimination--see listener
    [SerializeField] [FormerlySerializedAs("audioSource")] private AudioSource eliminationEffect;

    // Sfx for lane generation-see start()
    [SerializeField] private AudioSource creationEffect;

    #endregion
    #region oneOffControlFlags
    private bool doOnceOnEntry;
    private bool doOnceOnOutro;
    private bool doOnceOnSlideEnd;
    #endregion

    #region methods

    // Use this for initialization
    void Awake () {
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, onEliminateLane);
        gameObjID = gameObject.GetInstanceID();
    }


    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.eliminateLane, onEliminateLane);
    }

    /// <summary>
    /// Gestisce la distruzione della gameobject qualora i suoi dati corrispondano con quelli cercati dal gruppo
    /// </summary>
    private void onEliminateLane(System.Object o, eventArgExtend e)
    {
        GameObject pointer = (e as GOEventArg).gameObjectArg;
        int goPointerID = pointer.GetInstanceID();

        if (goPointerID.Equals(gameObjID))
        {
            if (goPointerID == AlleyDataHolder.instance.initialLaneId)
            {
                // stop the generation of obstacles
                executeOnOutroOver = g => 
                    g.GetComponentInChildren<ObstacleGenerator>().onDisableCleanUp(
                    ()=> 
                    {
                        //then destroy the go
                        Destroy(g); 
                    });
            }
            else
            {
                executeOnOutroOver = PoolManager.instance.Deallocate;
            }

            status = rowStatus.outro;
        }
        
        if (goPointerID.Equals(gameObjID) && eliminationEffect.isActiveAndEnabled  && gameObject.activeInHierarchy)
        {

            eliminationEffect.Play();
        }

    }

    private void OnEnable()
    {

        interpolationFactor = 1;
        lastTargetPos = initialPos;

        doOnceOnEntry = false;
        doOnceOnOutro = false;
    }
    public void OnDisable()
    {
        initialPos = -1000;
    }

    // Update is called once per frame
    void Update () {
        checkAndExecuteAnimations();

        slideCheckAndExecute();
	}

    private void checkAndExecuteAnimations()
    {
        switch (status)
        {
            
            case rowStatus.entry:
                
                //scalo in base alla distanza dalla meta dei blocchi
                //in base a che offset è occupato
                if (!doOnceOnEntry)
                {
                    int newPos = AlleyDataHolder.getIntendedPos(gameObject);
                    transform.position = (AlleyDataHolder.instance.slotDict[newPos].position);
                    lastChangeTransform = transform.position;
                    doOnceOnEntry = true;

                    particleManager.executeIntroEffect();
                    Sipario.gameObject.SetActive(true);
                    Sipario.localPosition = SiparioDisplacement;

                    //precedentemente veniva eseguita su onEnable, ma lo script è in quel momento inattivo per ora, procastinato
                    creationEffect.Play();
                }

                ExecuteIntro();

                break;

            case rowStatus.norm:
                //nulla quì di eventuale futura importanza

                break;

            case rowStatus.outro:
                if (!doOnceOnOutro)
                {
                    scaleEffectTimer = UtilityMods.duration(scaleEffectIntro);

                    doOnceOnOutro = true;

                    particleManager.executeOutroEffect();
                    Sipario.gameObject.SetActive(true);

                }
                //muore quì
                ExecuteOutro();
                break;
        }
    } 

    /// <summary>
    ///  Un caso di esecuzione
    /// </summary>
    public void ExecuteIntro()
    {
        if ((UtilityMods.duration(scaleEffectIntro) > scaleEffectTimer))
        {
            scaleEffectTimer += Time.deltaTime;
            Sipario.localPosition = SiparioDisplacement + Vector3.right * scaleEffectIntro.Evaluate(scaleEffectTimer) * SiparioDisplacement.x*2;
        }
        else
        {
            Sipario.gameObject.SetActive(false);

            transform.localScale = new Vector3(1f, 1f, 1f);
            status = rowStatus.norm;
        }
    }


    /// <summary>
    ///  Un altro caso di esecuzione
    /// </summary>
    public void ExecuteOutro()
    {
        if ((0 < scaleEffectTimer))
        {
            scaleEffectTimer -= Time.deltaTime;
            Sipario.localPosition = SiparioDisplacement + Vector3.right * scaleEffectIntro.Evaluate(scaleEffectTimer) * SiparioDisplacement.x * 2;

        }
        else
        {
            Sipario.gameObject.SetActive(false);
            AlleyDataHolder.removeLane(gameObject);
            executeOnOutroOver(gameObject);
        }
    }

      private void slideCheckAndExecute()
    {
        if (AlleyDataHolder.laneExists(gameObject))
        {
            int newPos = AlleyDataHolder.getIntendedPos(gameObject);
            if (lastTargetPos != newPos)
            {
                
                lastTargetPos = newPos;
                lastChangeTransform = transform.position;
                interpolationFactor = 0;

                doOnceOnSlideEnd = true;
            }
            
            if (interpolationFactor < 1)
            {
                transform.position = lastChangeTransform * (1-interpolationFactor) + interpolationFactor * AlleyDataHolder.instance.slotDict[newPos].position;

                interpolationFactor += interpolationSpeed * Time.deltaTime;
            }
            else if (doOnceOnSlideEnd)
            {
                doOnceOnSlideEnd = false;
                transform.position = AlleyDataHolder.instance.slotDict[newPos].position;
            }
        }
    }
    #endregion
}
