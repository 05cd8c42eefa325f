using UnityEngine;


public class flag_manager : MonoBehaviour {

    [SerializeField]
    private MeshRenderer laneMeshRenderer;
    [SerializeField]
    private Material matToCompare;
    [SerializeField]
    private GameObject objectToDisable;


    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update() {
        //this is the spawning-correct way to think about doing
        if (laneMeshRenderer.materials[0].name.ToString().Equals(matToCompare.name.ToString() + " (Instance)"))
        {
            objectToDisable.SetActive(true);
        }
        else
        {
            objectToDisable.SetActive(false);
        }
    }
}
