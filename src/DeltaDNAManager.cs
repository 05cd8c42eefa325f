using UnityEngine;
using DeltaDNA;

public class DeltaDNAManager : MonoBehaviour
{
	void Start()
	{   
		// These are set before StartSDK so they apply to this session.
		DDNA.Instance.Settings.DebugMode = true;
		DDNA.Instance.ClientVersion = "1.0.0";

		// The SDK generates the user ID itself.
		DDNA.Instance.StartSDK("YOUR_DELTADNA_ENVIRONMENT_KEY", "http://collect-placeholder.example/collect/api", 
		                       "http://engage-placeholder.example", DDNA.AUTO_GENERATED_USER_ID);
		AppsFlyerCustomManager.Instance.SetupSDK(DDNA.Instance.UserID);

	}
	
	void Update ()
	{

	}
}
