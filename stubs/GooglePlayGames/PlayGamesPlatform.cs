// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): sign-in succeeds, scores are kept per board, the board UI is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        public static bool DebugLogEnabled;

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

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
            Log("activated");
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public bool IsAuthenticated()
        {
            return user.authenticated;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                if (!scores.ContainsKey(board))
                {
                    scores[board] = new List<long>();
                }
                scores[board].Add(score);
                Log("score " + score + " reported to " + board);
            }
            else
            {
                Log("cannot report a score before sign-in");
            }
            if (callback != null)
            {
                callback(ok);
            }
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            if (!user.authenticated)
            {
                Log("cannot show a leaderboard before sign-in");
                return;
            }
            List<long> board;
            scores.TryGetValue(leaderboardId, out board);
            string list = board == null ? "no scores" : string.Join(", ", board.OrderByDescending(s => s));
            Debug.Log("[Play Games] leaderboard " + leaderboardId + ": " + list);
        }

        internal static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("[Play Games] " + message);
            }
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            PlayGamesPlatform.Log("signed in");
            if (callback != null)
            {
                callback(true);
            }
        }
    }
}
