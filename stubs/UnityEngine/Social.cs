// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): calls go to the active platform.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform active;

        public static ISocialPlatform Active
        {
            get
            {
                if (active == null)
                {
                    active = new Local();
                }
                return active;
            }
            set
            {
                active = value;
            }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Only localUser and ReportScore are declared, while Unity's ISocialPlatform also has members
    /// for achievements, loading scores and loading users.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);
    }

    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    // The platform that is active until another is set: a local user and local boards.
    public class Local : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                if (callback != null)
                {
                    callback(true);
                }
            }
        }

        readonly LocalUser user = new LocalUser();
        protected readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public ILocalUser localUser
        {
            get { return user; }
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
            }
            else
            {
                Debug.Log("Social: report a score after authenticating");
            }
            if (callback != null)
            {
                callback(ok);
            }
        }
    }
}
