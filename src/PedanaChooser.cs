/*
 * On start, activates exactly one of three pedana objects at random and deactivates the other two.
 */
using UnityEngine;

public class PedanaChooser : MonoBehaviour {
	[SerializeField]
	private GameObject pedana1;
	[SerializeField]
	private GameObject pedana2;
	[SerializeField]
	private GameObject pedana3;

	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so 1 to 4 yields 1, 2 or 3, each
		// covered by a case below.
		int pedanaNumber = UnityEngine.Random.Range(1,4);
		switch(pedanaNumber){
		case 1: {
			this.pedana1.SetActive(true);
			this.pedana2.SetActive(false);
			this.pedana3.SetActive(false);
			break;
		}
		case 2: {
			this.pedana1.SetActive(false);
			this.pedana2.SetActive(true);
			this.pedana3.SetActive(false);
			break;
		}
		case 3: {
			this.pedana1.SetActive(false);
			this.pedana2.SetActive(false);
			this.pedana3.SetActive(true);
			break;
		}
		}



	}

}
