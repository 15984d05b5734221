// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): sign-in succeeds, scores are kept per board, the board UI is logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform instance;

        public static bool DebugLogEnabled;

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        // Makes Play Games the platform behind UnityEngine.Social.
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public bool IsAuthenticated()
        {
            return localUser.authenticated;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            if (!localUser.authenticated)
            {
                Debug.Log("[Play Games] cannot show a leaderboard before sign-in");
                return;
            }
            // Only logs the board's stored scores, highest first, where the plug-in opens its own
            // leaderboard screen.
            List<long> board;
            scores.TryGetValue(leaderboardId, out board);
            string list = board == null ? "no scores" : string.Join(", ", board.OrderByDescending(s => s));
            Debug.Log("[Play Games] leaderboard " + leaderboardId + ": " + list);
        }
    }
}
