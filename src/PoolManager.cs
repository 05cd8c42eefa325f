/*
 * Keeps per-Pool lists of idle pooled objects; each is a box object whose IPoolable component
 * wraps an instantiated prefab. Awake builds a list for every Pool value, warms up pools from the
 * Pools2Prefabs asset, sets the static instance and broadcasts readiness. Allocate hands out the
 * first stored object and refills a block when the list is empty. Deallocate deactivates an object
 * and returns it unless the pool is at its cap, and OnDisable kills whatever is still pooled.
 */
using UnityEngine;

using System.Collections.Generic;	//List<>

public class PoolManager: MonoBehaviour{


	[SerializeField]
	private Pools2Prefabs converter;
	[SerializeField]
    private bool neverDestroy=false;

    public static PoolManager instance;
    private static bool poolInitialized=false;
    public static bool PoolInitialized{
    	get{ return poolInitialized;}
    }

    /// <summary>
    /// Holds only idle objects; allocated ones are removed and are reached only through their
    /// boxData owner.
    /// </summary>
    public Dictionary<Pool,List<IPoolable>> Pooled= new Dictionary<Pool, List<IPoolable>>();
        
    [SerializeField]
    private int poolBlockSize=5;
    [SerializeField]
    private int poolBlockNum=5;
       

    void Awake(){
    	
    	
    	foreach( Pool item in System.Enum.GetValues(typeof(Pool))){ 
        	Pooled.Add(item, new List<IPoolable>());
        }
    	
    	converter.initializeDict();


        // Set before warmup because each loaded element's initialize reparents it under
        // PoolManager.instance.
        instance=this;

		//precarico gli elementi di ogni pool
		foreach( Pool item in System.Enum.GetValues(typeof(Pool))){
			if(converter.poolDict.ContainsKey(item))
      			populatePool(item,converter.poolDict[item].warmupToLoad);
		}


      poolInitialized=true;

		eventHandlerManager.Broadcast (this, eventChannels.inGame, inGameChannelEvents.poolmanagerInitialized, null);
    }
    

        
    public void OnDisable(){       

    	foreach(Pool item in Pooled.Keys){
    		foreach(IPoolable itemPooled in Pooled[item]){
				if(itemPooled!=null)
					itemPooled.kill();
			}
    	}

    	Pooled.Clear();
        poolInitialized=false;
    }
    
    
    /// <summary>
    /// Instantiates an element in the scene
    /// Return a GameObject
    /// </summary>
    
    public GameObject Allocate(Pool toInstantiateFrom){

    	if(!Pooled.ContainsKey(toInstantiateFrom)){
    		Debug.LogError("PooolManager.allocate - unrecognized Allocate request with argument: "+toInstantiateFrom);
    		UtilityMods.printObjectInLog<Dictionary<Pool, List<IPoolable>>.KeyCollection>(Pooled.Keys,"PooolManager.allocate - Pool keys in dictionary:");
    	}

        // An empty pool gets poolBlockSize new objects before the first one is taken.
        if(Pooled[toInstantiateFrom].Count<=0){ 
            populatePool(toInstantiateFrom);
        }
        
        IPoolable box = Pooled[toInstantiateFrom][0];
        box.Activate();
        
        Pooled[toInstantiateFrom].Remove(box);
        
        return box.linkedObj;
    }
    

    private void populatePool(Pool toInstantiateFrom){
    	populatePool (toInstantiateFrom, this.poolBlockSize);
    }

    private void populatePool(Pool toInstantiateFrom, int number){
    	for(int i=0;i<number;i++){
	    	loadElement(toInstantiateFrom);
		}
    }


    private void loadElement(Pool toInstantiateFrom){
		GameObject boxInst=(GameObject)GameObject.Instantiate(converter.poolDict[toInstantiateFrom].box);
        IPoolable box = boxInst.GetComponent< IPoolable > ();
        if(box!=null){
        	GameObject tempLinkedObject = (GameObject)GameObject.Instantiate(converter.poolDict[toInstantiateFrom].prefab);
			tempLinkedObject.transform.SetParent( boxInst.transform );
			box.linkedObj = tempLinkedObject;

            // The boxData on the prefab instance lets Deallocate find the owning box from the
            // GameObject that was handed out.
            tempLinkedObject.AddComponent<boxData>().owner = box;

            Pooled[toInstantiateFrom].Add(box);
            box.birthPool=toInstantiateFrom;

            box.initialize();
        }
        else 
			Debug.LogError("poolDictionary object for "+toInstantiateFrom+", name:"+converter.poolDict[toInstantiateFrom].prefab.name+" has no IPoolable component!");
    }
    
    /// <summary>
    /// Returns the GameObject to its pool, or destroys it when the pool is full
    /// Return void
    /// </summary>
    public void Deallocate(GameObject outOfPoolObj){
        IPoolable box=outOfPoolObj.GetComponent<boxData>().owner;
        if(box!=null){
            box.Deactivate();				



            // When the pool is full, the object is killed, unless neverDestroy is set, in which
            // case it is neither stored nor destroyed.
            if(Pooled[box.birthPool].Count>=poolBlockSize*poolBlockNum){
                if(!neverDestroy)
                    box.kill();
            }
            else{
                Pooled[box.birthPool].Add(box);
            }
                
        }

    }

}
