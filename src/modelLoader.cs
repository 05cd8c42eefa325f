/*
 * Keeps an instance of the equipped skin's model under this object, plus a pickup model for some
 * skins. Awake builds it once, and Update rebuilds it whenever the equipped skin id differs from
 * the one last built. Each rebuild destroys the previous instances, can fire triggerName on every
 * Animator below this object, and plays a sound.
 */
using UnityEngine;



public class modelLoader : MonoBehaviour {

    [SerializeField]
    AudioSource sound;
    skinId current;
    GameObject lastModel;
    GameObject PickableModel;
    [SerializeField]
    GameObject firebomb;
    [SerializeField]
    GameObject mariostar;
    [SerializeField]
    GameObject shield;
    [SerializeField]
    Transform PickableLocation;

    public bool hasAnimatorToSet;
    public string triggerName;




    public void Awake()
    {
        refreshModel();
    }
	
	// Update is called once per frame
	public void Update () {
	    // current changes only inside refreshModel's null check, so while EquippedModel is null
	    // this stays true and the call repeats every frame.
	    if(skinDataHolder.Equipped!=null && current!=skinDataHolder.Equipped.id)
	    {
	        refreshModel();
	    }
	}

    void refreshModel()
    {
        if(skinDataHolder.EquippedModel!=null)
        {
            if (lastModel != null)
                Destroy(lastModel);
            lastModel = GameObject.Instantiate(skinDataHolder.EquippedModel) as GameObject;
            lastModel.transform.parent = transform;
            UtilityMods.Clear(lastModel.transform);
            if (hasAnimatorToSet)
            {
                foreach (Animator an in GetComponentsInChildren<Animator>())
                {
                    an.SetTrigger(triggerName);
                }
            }
            current = skinDataHolder.Equipped.id;
            //qui ci stanno delle cose borderline, non le faccio mettere nel json perchè devono essere hard-coded per il progresso
            sound.Play();
            Destroy(PickableModel);

            // Only level6, level7 and level8 get a pickup prefab; other ids create none.
            switch (current)
            {
                case skinId.none:
                    break;
                case skinId.level1:
                    break;
                case skinId.level2:
                    break;
                case skinId.level3:
                    break;
                case skinId.level4:
                    break;
                case skinId.level5:
                    break;
                case skinId.level6:
                    PickableModel = Instantiate(mariostar) as GameObject;
                    break;
                case skinId.level7:
                    PickableModel = Instantiate(firebomb) as GameObject;
                    break;
                case skinId.level8:
                    PickableModel = Instantiate(shield) as GameObject;
                    break;
                
            }
            
            if(PickableModel!=null)
            {
                // Parented under PickableLocation and explicitly activated, so the pickup shows
                // even if its prefab is inactive.
                PickableModel.transform.SetParent(PickableLocation);
                UtilityMods.Clear(PickableModel.transform);
                PickableModel.SetActive(true);
            }
        }
    }
}
