using System.Collections.Generic;
using UnityEngine;

/**
 * a parte il find corrispondente qualcun'altro dovrà occuparsi di dare questo script in mano ad una lane che abbia già ricevuto tutti i dati del caso, 
 * dopodichè si controlla il tipo e si procede alla gestione della sua istanza
 */
public class ObstacleGenerator : MonoBehaviour {

    public float baseHeight = 0.2f;
    public float topHeight = 4.8f;
    /// <summary>
    /// aggiunta alla y degli ostacoli che spawnano come versione 'up' come portali e altri pickable
    /// </summary>
    [TooltipAttribute("aggiunta alla y degli ostacoli che spawnano come versione 'up' come portali e altri pickable")]
    public float upObstaclesDisplacement = 2.4f;
    public float obstacleDistance = 40f;
    [SerializeField]
    private Transform obstacleParent;
    [SerializeField]
    private float zAxisOffset;

    public GameObject laneToDestroy;

    private Vector3 spawnPoint;

    private Dictionary<int, List<GameObject>> generated;

    private bool isClearing;
    protected virtual void Awake () {
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, BaseLaneDestruction);
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.spawnObstacles, CheckAndSpawnObstacle);
    }
    public void OnDestroy()
    {
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, BaseLaneDestruction);
        eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.spawnObstacles, CheckAndSpawnObstacle);
    }


    public void BaseLaneDestruction(System.Object o, eventArgExtend e)
    {
        GameObject toRemove = (e as GOEventArg).gameObjectArg;
        int goTID = toRemove.GetInstanceID();
        if (generated.ContainsKey(goTID))
        {
            nukeObstacles(goTID, ()=> { });
        }
    }


    public void CheckAndSpawnObstacle(System.Object o, eventArgExtend e)
    {
        if (AlleyDataHolder.laneExists(transform.parent.gameObject))
        {
            BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple newObst = ObstacleDataHolder.GetNextObstacleInPattern(AlleyDataHolder.getIntendedPos(transform.parent.gameObject));

            if (newObst.position != obstaclePosEnum.none)
            {
                obstaclePlacement(newObst);
            }
        }
    }

    public void OnDisable()
    {
        onDisableCleanUp(()=> { });
    }

    public virtual void onDisableCleanUp(System.Action callback)
    {
        //this is just so that the cleanup doesn't occur more than once,
        //pretty much like the doOnceOnOutro flag used in LaneAnimator
        if (!isClearing)
        {
            isClearing = true;
            countNukables = 0;
            List<int> keys = new List<int>();
            foreach (int pointerID in generated.Keys)
            {
                keys.Add(pointerID);
            }
            foreach (int pointerID in keys)
            {
                countNukables++;

                nukeObstacles(pointerID, () => {
                   if( --countNukables == 0) {
                        //in theory this is redundant
                        generated.Clear();
                        callback();
                        isClearing = false;
                   }
                });
            }
            if (keys.Count == 0)
            {
                callback();
                isClearing = false;
            }
        }
    }

    private int countNukables=0;
    private void nukeObstacles(int target, System.Action callback)
    {
        //this skips deactivating the gameobject itself,
        //only the obstacles listed under the target are deallocated
        
        UniqueCoroutine.episodicForeachAndThen(ParticleSwitch.instance, item =>
        {
            PoolManager.instance.Deallocate(item);
            
        }, generated[target], 0.01f,
        () => {
            generated.Remove(target);
            callback();
        });
    }

    protected virtual void obstaclePlacement(BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple obstData)
    {
        spawnPoint = new Vector3(obstacleDistance, baseHeight + laneToDestroy.transform.position.y, zAxisOffset);

        GameObject toSpawn = PoolManager.instance.Allocate(obstData.item);
        toSpawn.transform.position = spawnPoint+ getVerticalDisplacement(obstData);
        toSpawn.transform.parent = obstacleParent;

        generated[obstacleParent.gameObject.GetInstanceID()].Add(toSpawn);

        OnHitDestroyLane[] destructors = toSpawn.GetComponentsInChildren<OnHitDestroyLane>();
        if (destructors != null)
        {
            foreach (OnHitDestroyLane destructor in destructors)
            {
                destructor.laneToDestroy = laneToDestroy;
                destructor.setAnalyticsData(ObstacleDataHolder.currentContextName, ObstacleDataHolder.currentPatternName, ObstacleDataHolder.CurrentIndexInPattern);
                if (AnalyticsManager.instance.debugAnalytics) {
                    Debug.Log("setAnalyticsData Called" + ObstacleDataHolder.currentContextName +
                          ", " + ObstacleDataHolder.currentPatternName +
                          ", " + ObstacleDataHolder.CurrentIndexInPattern);
                }
            }
        }

        if (obstData.tutorial.Length > 1)
        {
            toSpawn.GetComponent<TutorialPopupManager>().AttachPopup(obstData.tutorial);
        }
    } 

    private Vector3 getVerticalDisplacement(BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple obstData)
    {
        float addendum = 0;

        if (obstData.position == obstaclePosEnum.up)
        {
            switch (obstData.item)
            {
                case Pool.warp:
                case Pool.mariostar:
                case Pool.firebomb:
                case Pool.shield: { addendum = upObstaclesDisplacement;  break; }
            }
        }
        return Vector3.up * addendum;
    }

    /// <summary>
    /// assumendo che nulla si muova più a partire dall'initialization of prefab, i riferimenti si aggiornano quì
    /// in particolare questo listempty viene addato al dizionario dal primo campo chiave, come id univoco dell'oggetto trasformastionvariable
    /// </summary>
    /// <param name="newObstacleParent"></param>
    public void updateObstacleParent(Transform newObstacleParent)
    {
        obstacleParent = newObstacleParent;
        if (generated == null)
        {
            generated = new Dictionary<int, List<GameObject>>();
        }
        generated.Add(newObstacleParent.gameObject.GetInstanceID(), new List<GameObject>());
    }

}
