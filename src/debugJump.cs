using UnityEngine;

public class debugJump : MonoBehaviour {

	private HoldButton button;

	// Use this for initialization
	void Start () {
		button = GetComponent<HoldButton>();
	}
	
	// Update is called once per frame
	void Update () {
		InputManager.instance.IsTappingDebug = button.isPressed;
	}
}
