/*
 * Sets up the AppsFlyer SDK: an optional customer user ID goes in before init, then debug mode is
 * turned on and the AppsFlyer ID is printed.
 */
using UnityEngine;

public class AppsFlyerCustomManager : MonoBehaviour
{
	public static AppsFlyerCustomManager Instance; //singleton obj

	void Awake()
	{
		Instance = this;
	}

	public void SetupSDK(string UserID = null)
	{
		if (UserID != null)
		{
			AppsFlyer.setCustomerUserID(UserID);
		}

		AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setIsDebug(true);

		print("AppsFlyerId = " + AppsFlyer.getAppsFlyerId());
    }
}
