using UnityEngine;


public class siparioParticleManager : MonoBehaviour {

    [SerializeField]
    private GameObject pointToFollow;

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {
        transform.position = pointToFollow.transform.position;
    }
}
