// Stand-in for the DeltaDNA analytics SDK: StartSDK keeps the user id, or makes one for AUTO_GENERATED_USER_ID; nothing is sent.
using System;

namespace DeltaDNA
{
    public class Settings
    {
        public bool DebugMode { get; set; }
    }

    public class DDNA
    {
        public const string AUTO_GENERATED_USER_ID = null;

        static DDNA instance;
        public static DDNA Instance { get { return instance ?? (instance = new DDNA()); } }

        public Settings Settings { get; private set; }
        public string ClientVersion { get; set; }
        public string UserID { get; private set; }

        DDNA() { Settings = new Settings(); }

        /// An auto-generated id is made once and kept for the process, as the SDK keeps it for the device.
        public void StartSDK(string envKey, string collectURL, string engageURL, string userID)
        {
            if (userID != AUTO_GENERATED_USER_ID) UserID = userID;
            else if (UserID == null) UserID = Guid.NewGuid().ToString();
            UnityEngine.Debug.Log("DDNA started: env " + envKey + ", user " + UserID + ", client " + ClientVersion);
        }

        /// Forgets the instance and its user id (the stand-in's own, for tests).
        public static void Reset() { instance = null; }
    }
}
