using UnityEngine;
using UnityEngine.UI;

public class scoreGUIcopy : MonoBehaviour {

	[SerializeField]
	private Text scoreText;

	// Update is called once per frame
	void Update () {
		scoreText.text= scoreKeeper.instance.Score.ToString();
	}
}
