using UnityEngine;
using UnityEngine.UI;

using SmartLocalization;

public class TutorialPopupManager : MonoBehaviour {
	
	[SerializeField]
	[Tooltip("prefab del popup da instanziare")]
	protected GameObject PopupToShow; //prefab del popup da instanziare
	[Tooltip("offset del popup rispetto al gameobject cui questo script e' attaccato")]
	[SerializeField]
	protected Vector3 popupOffset; //offset del popup rispetto al gameobject cui questo script e' attaccato
	
	protected GameObject InstantiatedPopup;
	
	void Awake()
	{}

	void OnEnable()
	{
	}

	void OnDisable()
	{
		if (InstantiatedPopup!=null)
		{
			DetachPopup();
		}
	}
	
	
	public virtual void AttachPopup(string text)
	{
			InstantiatedPopup=Instantiate(PopupToShow, transform.position + popupOffset, transform.rotation) as GameObject;


		if(InstantiatedPopup.activeInHierarchy){
			//qui si modifica il contenuto del popup calcolando il text
			InstantiatedPopup.GetComponentInChildren<Text> ().text = LanguageManager.Instance.GetTextValue (text);
		
		}
	}
	
	protected virtual void DetachPopup()
	{
		//destroy the popup
		Destroy(InstantiatedPopup);
		
	}
	
	
}
