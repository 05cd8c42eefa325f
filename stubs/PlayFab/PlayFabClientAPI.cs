// Stand-in for the PlayFab client SDK (a game's server and sign-in): accounts by custom id, title data and player statistics kept in memory; callbacks answer at once.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId { get; set; }
    }

    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        /// Custom id -> PlayFabId of each account (the stand-in's own, readable by tests).
        public static readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();
        /// The title data GetTitleData answers; empty unless a test or the example sets it.
        public static readonly Dictionary<string, string> TitleData = new Dictionary<string, string>();
        /// PlayFabId -> that player's statistics.
        public static readonly Dictionary<string, List<StatisticValue>> Statistics = new Dictionary<string, List<StatisticValue>>();
        /// The PlayFabId signed in, or null.
        public static string LoggedInPlayFabId { get; private set; }

        public static bool IsClientLoggedIn() { return LoggedInPlayFabId != null; }

        static bool Fail(string message, Action<PlayFabError> errorCallback)
        {
            if (errorCallback != null) errorCallback(new PlayFabError { ErrorMessage = message });
            return false;
        }

        static bool LoggedIn(Action<PlayFabError> errorCallback)
        {
            return IsClientLoggedIn() || Fail("Must be logged in to call this method", errorCallback);
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            string titleId = request.TitleId ?? PlayFabSettings.TitleId;
            if (string.IsNullOrEmpty(titleId)) { Fail("TitleId must be set", errorCallback); return; }
            if (string.IsNullOrEmpty(request.CustomId)) { Fail("CustomId must be set", errorCallback); return; }
            string id;
            bool created = false;
            if (!Accounts.TryGetValue(request.CustomId, out id))
            {
                if (request.CreateAccount != true) { Fail("User not found", errorCallback); return; }
                id = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
                Accounts[request.CustomId] = id;
                created = true;
            }
            LoggedInPlayFabId = id;
            if (resultCallback != null) resultCallback(new LoginResult { PlayFabId = id, NewlyCreated = created });
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!LoggedIn(errorCallback)) return;
            if (resultCallback != null) resultCallback(new GetTitleDataResult { Data = new Dictionary<string, string>(TitleData) });
        }

        static List<StatisticValue> StatsOf(string playFabId)
        {
            List<StatisticValue> list;
            if (!Statistics.TryGetValue(playFabId, out list)) Statistics[playFabId] = list = new List<StatisticValue>();
            return list;
        }

        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!LoggedIn(errorCallback)) return;
            List<StatisticValue> copy = StatsOf(LoggedInPlayFabId).ConvertAll(s => new StatisticValue { StatisticName = s.StatisticName, Value = s.Value, Version = s.Version });
            if (resultCallback != null) resultCallback(new GetPlayerStatisticsResult { Statistics = copy });
        }

        /// Each update replaces the statistic's value; Version is the update's, or stays as it was (0 for a new one).
        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!LoggedIn(errorCallback)) return;
            if (request.Statistics == null) { Fail("Statistics must be set", errorCallback); return; }
            List<StatisticValue> stats = StatsOf(LoggedInPlayFabId);
            foreach (StatisticUpdate u in request.Statistics)
            {
                StatisticValue s = stats.Find(v => v.StatisticName == u.StatisticName);
                if (s == null) stats.Add(s = new StatisticValue { StatisticName = u.StatisticName });
                s.Value = u.Value;
                if (u.Version.HasValue) s.Version = u.Version.Value;
            }
            if (resultCallback != null) resultCallback(new UpdatePlayerStatisticsResult());
        }

        /// Forgets accounts, title data, statistics and the sign-in (the stand-in's own, for tests).
        public static void Reset()
        {
            Accounts.Clear();
            TitleData.Clear();
            Statistics.Clear();
            LoggedInPlayFabId = null;
            PlayFabSettings.TitleId = null;
        }
    }
}
