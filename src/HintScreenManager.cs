/*
 * Shows one of four localized tips, keys tips0 to tips3, picked at random in the assigned text
 * when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class HintScreenManager : MonoBehaviour {
	public Text toSet;

	void Awake () {
		PickAndShowRandomCouple ();
	}

	void PickAndShowRandomCouple()
	{
		toSet.text = LanguageManager.Instance.GetTextValue ("tips"+Random.Range(0,4));
	}
}
