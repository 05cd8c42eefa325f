// Stand-in for UnityEngine.CrashLog's CrashReporting: Init only logs.
namespace UnityEngine.CrashLog
{
    public static class CrashReporting
    {
        public static void Init(string appId, string version, string userName)
        {
            Debug.Log("CrashReporting.Init " + appId);
        }
    }
}
