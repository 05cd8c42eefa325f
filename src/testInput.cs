using UnityEngine;

public class testInput : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
			Debug.Log("space");
			BalanceChecker.instance.AddNewLane();
		}
	}
}
