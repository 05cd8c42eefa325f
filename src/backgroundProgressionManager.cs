using UnityEngine;

public class backgroundProgressionManager : MonoBehaviour {
    public MaterialDictionary matDict;
    [SerializeField]
    private GameObject objectToReactivate;
    [SerializeField]
    private Collider ToReactivate;

    [SerializeField]
    private float[] trasholdList;
    [SerializeField]
    private SpriteRenderer rend;
    [TooltipAttribute("variabile di offset che dice dove va piazzato in localposition l'oggetto 3d di sfondo")]
    [SerializeField]
    private Vector3 backgroundElementOffset;

    [SerializeField]
    private Pool[] internalEnvironmentProps;
    [SerializeField]
    private Pool[] externalEnvironmentProps;

    [Range(0, 1)]
    [SerializeField]
    private float randomPropChance;

    [ContextMenu("loadData")]
    public void loadData()
    {
        rend = GetComponent<SpriteRenderer>();
        //first transhold is 0
        trasholdList = new float[matDict.bgMaterialList.Count];
        trasholdList[0] = 0;
        for (int index = 1; index < matDict.bgMaterialList.Count; index++)
        {
            //this creates thresholds between min acceptable score and previous threshold
            //so that the bg doesn't start transitioning immediately after the trans value in the spriteSO
            trasholdList[index] = matDict.bgMaterialList[index - 1].trashold;
        }

        //ToReactivate è il parallasse che deve essere riattivato solo dopo 
        //che viene disattivato da un'oggetto collider triggher! Basta che non si attivi da solo una volta finito lo streaming
        ToReactivate = objectToReactivate.GetComponent<Collider>();
    }

    private float BestScoreToTrasholdConstant = 0.1f;
    public void Awake()
    {
        if (rend == null)
        {
            Debug.LogError("INIZIALIZZAZIONE DATI NON EFFETTUATA, CHIAMARE LOADDATA SUL PREFAB!");
            return;
        }
        //threshold safety mechanism skips BG elements to prevent ultra long startsetter for high bestscore players
        //as it actually allows scenic immersion for new players who get to see 1 or 2 bg elements
        //while allowing for older players to actually achieve progressivity in actual score
        else
        {
            for (int index = 1; index < matDict.bgMaterialList.Count; index++)
            {
                //before changing this tread carefully, getting this bg right is one of the priorities of the app!
                trasholdList[index] = Mathf.Max(   matDict.bgMaterialList[index - 1].trashold,
                                                    (index * BestScoreToTrasholdConstant 
                                                    * scoreKeeper.BestScore) / matDict.bgMaterialList.Count);
            }
        }
    }

    public void OnEnable()
    {
        // nel caso siano stati disattivati nella run precedente vengono riattivati quì
        if (objectToReactivate != null)
        {
            ToReactivate.enabled = true;
        }
    }

    public void RemovePropIfAny()
    {
        if (transform.childCount > 0)
        {
            PoolManager.instance.Deallocate(transform.GetChild(0).gameObject);
        }
            
    }
    public virtual void updateBg(float initialAntiOffset)
    {
        float toCheck = (ObstacleMover.offsetTrashold + initialAntiOffset) + 0.01f;

        if (toCheck <= trasholdList[1])
        {

            if (toCheck + 20 > trasholdList[1])
            {
                //transition
                rend.sprite = matDict.bgMaterialList[0].transition;
            }
            else
            {
                //input 0 means we're starting
                setMaterial(0);
            }
            if (transform.childCount == 0)
            {
                setRandomBgElement(internalEnvironmentProps);
            }

        }
        else if (trasholdList[1] < toCheck && toCheck <= trasholdList[2])
        {
            if (toCheck + 20 > trasholdList[2])
            {
                //transition
                rend.sprite = matDict.bgMaterialList[1].transition;
            }
            else
            {

                setMaterial(1);
            }
            if (transform.childCount == 0)
            {
                setRandomBgElement(internalEnvironmentProps);
            }
        }
        else if (trasholdList[2] < toCheck)
        {

            setMaterial(2);
            if (transform.childCount == 0)
            {
                setRandomBgElement(externalEnvironmentProps);
            }
        }

    }

    protected void setRandomBgElement(Pool[] randomSet)
    {
        //removes the old bg element, if any, from previous allocs
        RemovePropIfAny();

        if (Random.Range(0f, 1f) < randomPropChance)
        {
            GameObject prop = PoolManager.instance.Allocate(randomSet[Random.Range(0, randomSet.Length)]);
            prop.transform.parent = transform;
            prop.transform.localPosition = backgroundElementOffset;
        }
    }

    protected void setMaterial(int toSetValue)
    {

        rend.sprite = matDict.bgMaterialList[toSetValue].material[Random.Range(0, matDict.bgMaterialList[toSetValue].material.Count)];

    }
}
