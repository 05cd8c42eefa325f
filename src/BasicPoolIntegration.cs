using UnityEngine;

/**Struttura base di un oggetto del pool: i metodi sono virtual e possono essere sovrascritti per ogni tipo di oggetto*/
public class BasicPoolIntegration : MonoBehaviour, IPoolable {
	/// <summary>
	/// The pool this box was created for. Deallocate returns the box to that pool.
	/// </summary>
	public Pool birthPool { get; set; }
	public GameObject linkedObj { get; set; }
   	

	/// <summary>
	/// Parks the box under the PoolManager and hides the content. linkedObj must be set before this
	/// runs.
	/// </summary>
	public virtual void initialize(){
        transform.parent=PoolManager.instance.transform;
			
        UtilityMods.Clear( transform );
        UtilityMods.Clear(linkedObj.transform);
        
        linkedObj.SetActive(false);        
    }   	
    	
    public virtual void Activate(){
        if(linkedObj!=null){
        	linkedObj.SetActive(true);
        }
    }

    public virtual void Deactivate(){
        if(linkedObj!=null){
            linkedObj.SetActive(false);
            if(linkedObj.transform!=null)
                linkedObj.transform.parent=this.transform;
            this.initialize();                
        }
    }

    /// <summary>
    /// Destroys the box together with its parented content.
    /// </summary>
    public virtual void kill(){
        Destroy(gameObject);
    }    
}
