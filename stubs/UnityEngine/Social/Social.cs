// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the local user signs in at once; the best score reported for each leaderboard id is kept; ShowLeaderboardUI logs the boards.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("Social: local user signed in");
                if (callback != null) callback(true);
            }
        }

        static readonly LocalUser user = new LocalUser();

        /// Best score reported per leaderboard id (the stand-in's own).
        public static readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();
        /// How many times the leaderboard UI was asked for (the stand-in's own).
        public static int LeaderboardShownCount;

        public static ILocalUser localUser { get { return user; } }

        /// Fails (false) unless the local user is signed in, as the platform does.
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                long best;
                if (!BestScores.TryGetValue(board, out best) || score > best) BestScores[board] = score;
            }
            Debug.Log("Social.ReportScore " + score + " to " + board + (ok ? "" : ": not signed in"));
            if (callback != null) callback(ok);
        }

        public static void ShowLeaderboardUI()
        {
            LeaderboardShownCount++;
            Debug.Log("Social.ShowLeaderboardUI: " + (BestScores.Count == 0 ? "no scores" : string.Join(", ", BestScores.Select(kv => kv.Key + " best " + kv.Value))));
        }

        /// Forgets the scores; the platform account stays signed in (the game signs in once per process).
        public static void Reset()
        {
            BestScores.Clear();
            LeaderboardShownCount = 0;
        }
    }
}
