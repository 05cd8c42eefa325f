/*
 * At Start, fills the sibling Text with the localized yourxp_prefix string followed by the total
 * score.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class TotalXpShower : MonoBehaviour {

    private Text toset;

	// Use this for initialization
	void Start () {
        toset = GetComponent<Text>();
	    toset.text = LanguageManager.Instance.GetTextValue("yourxp_prefix") + scoreKeeper.instance.TotalScore;
	}
}
