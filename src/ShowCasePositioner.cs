/*
 * Places the pedestal once at Start between a narrow-screen and a wide-screen position, chosen by
 * the display's aspect ratio.
 */
using UnityEngine;

public class ShowCasePositioner : MonoBehaviour {
    [SerializeField]
    private Vector3 positionStretta;
    [SerializeField]
    private Vector3 positionLarga;
	// Use this for initialization
	void Start () {
        positionPedana();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void positionPedana()
    {
        float aspectRatio, factor;
        Vector3 newPosition;
        aspectRatio = ((float)Screen.currentResolution.width) / ((float)Screen.currentResolution.height);
        // Maps aspect 1.3 to 0 and 1.8 to 1; e.g. 16:9 (≈1.78) gives ≈0.96, and Lerp clamps values
        // outside 0..1.
        factor = (aspectRatio - 1.3f) * 2f;
        newPosition = Vector3.Lerp(positionStretta, positionLarga, factor);
        transform.position = newPosition;
    }
}
