// Stand-in for the Google Play Games plugin: sign-in answers for a local player, scores are kept per board
// for the process, and showing a leaderboard prints its scores.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private class LocalUser : ILocalUser
        {
            public string userName { get { return authenticated ? Environment.UserName : ""; } }
            public bool authenticated { get; set; }
        }

        public static PlayGamesPlatform Instance { get; private set; }
        private readonly LocalUser user = new LocalUser();
        private readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

        /// <summary>
        /// The configuration is ignored here.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }
        public static PlayGamesPlatform Activate()
        {
            if (Instance == null) Instance = new PlayGamesPlatform();
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void Authenticate(Action<bool, string> callback)
        {
            // Sign-in here always succeeds at once and calls back before Authenticate returns,
            // with an empty error, unlike the plugin, which signs in asynchronously and can fail.
            user.authenticated = true;
            callback(true, "");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board)) boards[board] = new List<long>();
            boards[board].Add(score);
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            List<long> scores = boards.TryGetValue(leaderboardId, out List<long> s) ? s : new List<long>();
            Console.WriteLine("leaderboard {0}: {1}", leaderboardId, scores.Count == 0 ? "no scores" : string.Join(", ", scores.OrderByDescending(x => x)));
        }
    }
}
