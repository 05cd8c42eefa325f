using System.Collections.Generic;
using UnityEngine;

/***
 * attaccato alla base della piattaforma, contiene punti di spawn speciali e le refs al mover (script da mover child) e al generatore di ostacoli (da use default)
 */

[RequireComponent(typeof(ObstacleGenerator))]
[RequireComponent(typeof(ObstacleMover))]
public class LaneManager : MonoBehaviour {

    [SerializeField]
    private ObstacleMover mover;
    [SerializeField]
    private ObstacleGenerator generator;

    /*
     * as these variables are accessed by two scripts in two different domains it is advised to
     * consider them as denoting  main relevant positions in the scene, whithout
     * knowning that they expose variables uset to position parts of the final object
     * that do not directly bear relevance to either of the two accessers.
     */
    [SerializeField]
    Vector3 baseStartPos;
    public Vector3 bgStartPos;
    private Vector3 lastBgPos;

    public float baseLenght = 200f;
    public float bgLenght = 20f;
    public float bgEndIsNearDistance = 5f;

    private GameObject newBase;

    [SerializeField]
    private List<GameObject> sectionsList = new List<GameObject>();

    [SerializeField]
    private Collider playerCollider;

    [ContextMenu("LoadData")]
    public void Reset()
    {
        mover = GetComponent<ObstacleMover>();
        generator = GetComponent <ObstacleGenerator>();
    }


    // Use this for initialization
    void Awake()
    {
        //1) l'oggetto al centro invia il segnale prima cosa del genere
        //2) questo trigger fa posizionare una nuova base
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.signalEndIsNear, OnEndIsNear);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.bgSignalEndIsNear, OnBgEndIsNear);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, BaseLaneDestruction);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.bgSectionDestruction, bgLaneDestruction);
    }

    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.signalEndIsNear, OnEndIsNear);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.bgSignalEndIsNear, OnBgEndIsNear);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, BaseLaneDestruction);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.bgSectionDestruction, bgLaneDestruction);
        if (poolRegistered)
        {
            eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.poolmanagerInitialized, onPoolmanagerInitialized);
        }
    }

    public void OnEndIsNear(System.Object o, eventArgExtend e)
    {
        Vector3 vecRef = (e as vector3EventData).vec;

        if (isComingFromSubLaneObj(o))
        {
            loadNewBaseCouple((vecRef) + new Vector3(baseLenght, 0f));
            generator.updateObstacleParent(newBase.transform);
        }

    }

    public void OnBgEndIsNear(System.Object o, eventArgExtend e)
    {
        Vector3 vecRef = (e as vector3EventData).vec;
        if (isComingFromSubLaneObj(o))
        {
            loadNewBgCouple(vecRef + Vector3.right * bgLenght * 3);
        }
    }

    private bool isComingFromSubLaneObj(System.Object o)
    {
        return (gameObject.GetInstanceID().
            Equals(((MonoBehaviour)o).gameObject.transform.parent.parent.gameObject.GetInstanceID()));
    }
    public void BaseLaneDestruction(System.Object o, eventArgExtend e)
    {
        GameObject toRemove = (e as GOEventArg).gameObjectArg;
        if (sectionsList.Contains(toRemove))
        {
            sectionsList.Remove(toRemove);

            //remove prop
            backgroundProgressionManager progressionManager = toRemove.GetComponentInChildren<backgroundProgressionManager>();
            if(progressionManager != null)
            {
                progressionManager.RemovePropIfAny();
            }
            //remove base
            PoolManager.instance.Deallocate(toRemove);
        }
    }
    public void bgLaneDestruction(System.Object o, eventArgExtend e)
    {
        GameObject toRemove = (e as GOEventArg).gameObjectArg;
        if (sectionsList.Contains(toRemove))
        {
            sectionsList.Remove(toRemove);
            PoolManager.instance.Deallocate(toRemove);
        }
    }

    private bool poolRegistered;
    public void OnEnable()
    {
        
        if (PoolManager.PoolInitialized)
        {
            onPoolmanagerInitialized(null, null);
        }
        else
        {
            eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.poolmanagerInitialized, onPoolmanagerInitialized);
            poolRegistered = true;
        }
    }

    private void onPoolmanagerInitialized(System.Object o, eventArgExtend e)
    {
        loadBaseInitialSections();
        generator.updateObstacleParent(newBase.transform);
        loadBGInitialSections();
    }

    private void loadBaseInitialSections()
    {
        mover.ResetDataOnFirstPlayer();

        //utilizzo del modulo (%) per impostare un'ancora che spawni i blocchi in modo da fare l'effetto endless consistente anche in restart
        Vector3 sectionPos = baseStartPos + Vector3.left * (ObstacleMover.offset % baseLenght);
        for (int index = 0; index < 5; index++)
        {
            GameObject section = loadNewBaseCouple(sectionPos);
            sectionPos += Vector3.right * (baseLenght);

            //per le prime sezioni spegne il collider, che viene riattivato solo una volta che si incrociano
            if (index < 4)
            {
                section.transform.GetChild(2).gameObject.GetComponent<Collider>().enabled = false;
            }
        }
    }

    private void loadBGInitialSections()
    {

        Vector3 sectionPos = bgStartPos + Vector3.left * (ObstacleMover.offsetSlow % bgLenght);
        for (int index = 0; index < 5; index++)
        {
            GameObject section = loadNewBgCouple(sectionPos);
            sectionPos += Vector3.right * (bgLenght);


            if (index < 2)
            {
                section.transform.GetChild(1).gameObject.GetComponent<Collider>().enabled = false;
            }
        }

    }

    /// <summary>
    /// rimuove tutte le sezioni caricate, poche per frame
    /// </summary>
    public void nukeLaneSections()
    {
        backgroundProgressionManager progressionManager;
        UniqueCoroutine.episodicForeachAndThen(ParticleSwitch.instance, item =>
        {
            progressionManager = item.GetComponentInChildren<backgroundProgressionManager>();
            if (progressionManager != null)
            {
                progressionManager.RemovePropIfAny();
            }

            PoolManager.instance.Deallocate(item);

        }, sectionsList, 0.01f,
        () => {
            sectionsList.Clear();
        });
    }

    private GameObject loadNewBaseCouple(Vector3 targetPos)
    {
        GameObject section = loadSectionGeneric(targetPos, Pool.baseCouple, mover.toMove);
        section.GetComponentInChildren<backgroundProgressionManager>().updateBg(targetPos.x);

        return section;
    }
    private GameObject loadNewBgCouple(Vector3 targetPos)
    {
        GameObject section = loadSectionGeneric(targetPos, Pool.bgModule, mover.toMoveSlowly);
        section.GetComponentInChildren<backgroundProgressionManager>().updateBg(targetPos.x);
        return section;
    }

    /// <summary>
    /// from an external point (x+zoffset+basepos) loads a new lane in the target position, parented to the container object
    /// </summary>
    /// <param name="targetPos"> x+zoffset</param>
    private GameObject loadSectionGeneric(Vector3 targetPos, Pool type, System.Collections.Generic.List<GameObject> toAddTo)
    {
        //1) controllo di colpo che non ci sia già un corridoio
        bool alreadyPresent = false;
        foreach (GameObject go in toAddTo)
        {
            Vector3 iterPos = go.transform.position;
            if (Mathf.Abs(iterPos.x - (targetPos.x + transform.position.x)) < 2)
            {
                alreadyPresent = true;
            }
        }

        if (!alreadyPresent)
        {
            newBase = PoolManager.instance.Allocate(type);
            newBase.transform.parent = transform;
            newBase.transform.localPosition = targetPos;
            newBase.transform.localScale = Vector3.one;

            toAddTo.Add(newBase);
            sectionsList.Add(newBase);
        }
        else
        {
            Debug.Log("SOOOOOOOOOOO loadSectionGeneric avrebbe instanziato una lane di troppo! fortuna che c'è un controllo!");
        }
        return newBase;
    }
}
