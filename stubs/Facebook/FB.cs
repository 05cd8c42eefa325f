// Stand-in for the Facebook.Unity SDK (sign-in): Init marks it initialized and calls back at once; nothing hides the game, so only a test calls the hide callback (SimulateHide).
namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        static HideUnityDelegate onHide;

        public static bool IsInitialized { get; private set; }
        /// How many times ActivateApp was called (the stand-in's own).
        public static int ActivateAppCount { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onHide = onHideUnity;
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp()
        {
            ActivateAppCount++;
            UnityEngine.Debug.Log("FB.ActivateApp");
        }

        /// As if the SDK's UI covered (false) or uncovered (true) the game (the stand-in's own, for tests).
        public static void SimulateHide(bool isUnityShown)
        {
            if (onHide != null) onHide(isUnityShown);
        }

        public static void Reset()
        {
            IsInitialized = false;
            ActivateAppCount = 0;
            onHide = null;
        }
    }
}
