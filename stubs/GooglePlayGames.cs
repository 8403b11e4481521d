// Stand-in for the Google Play Games plug-in (GooglePlayGames): sign-in always succeeds as a local
// stand-in player; achievements and best scores are kept in memory and the two screens print them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;

        public readonly Dictionary<string, double> logros = new Dictionary<string, double> ();
        public readonly Dictionary<string, long> marcadores = new Dictionary<string, long> ();

        public static PlayGamesPlatform Instance { get; private set; }

        public static PlayGamesPlatform Activate ()
        {
            Instance = new PlayGamesPlatform ();
            UnityEngine.Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public bool authenticated { get; private set; }

        /// <summary>
        /// Always signs in and calls back true at once, whereas the real plug-in signs in through
        /// Play Games and can fail.
        /// </summary>
        public void Authenticate (Action<bool> callback)
        {
            authenticated = true;
            callback (true);
        }

        public void ReportProgress (string achievementID, double progress, Action<bool> callback)
        {
            logros [achievementID] = Math.Max (progress, logros.GetValueOrDefault (achievementID));
            callback (true);
        }

        public void ReportScore (long score, string board, Action<bool> callback)
        {
            marcadores [board] = Math.Max (score, marcadores.GetValueOrDefault (board));
            callback (true);
        }

        public void ShowAchievementsUI () => Console.WriteLine ("[Play Games] Achievements of the stand-in player: "
            + (logros.Count == 0 ? "none" : string.Join (", ", logros.Select (l => l.Key + " " + l.Value + "%"))));

        public void ShowLeaderboardUI () => Console.WriteLine ("[Play Games] Leaderboards, stand-in player's best: "
            + (marcadores.Count == 0 ? "none" : string.Join (", ", marcadores.Select (m => m.Key + " " + m.Value))));
    }
}
