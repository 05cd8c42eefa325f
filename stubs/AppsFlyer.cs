// Stand-in for the AppsFlyer attribution plugin: the setters keep their values (readable by tests); getAppsFlyerId answers an id made once.
using UnityEngine;

public class AppsFlyer : MonoBehaviour
{
    static string appsFlyerId;

    public static string DevKey { get; private set; }
    public static bool IsDebug { get; private set; }
    public static string CustomerUserID { get; private set; }

    public static void init(string devKey) { DevKey = devKey; }
    public static void setIsDebug(bool shouldEnable) { IsDebug = shouldEnable; }
    public static void setCustomerUserID(string id) { CustomerUserID = id; }

    public static string getAppsFlyerId()
    {
        return appsFlyerId ?? (appsFlyerId = System.Guid.NewGuid().ToString("N"));
    }

    public static void Reset()
    {
        DevKey = null;
        IsDebug = false;
        CustomerUserID = null;
    }
}
