// Stand-in for Google Play Games services: sign-in always succeeds; scores and achievement progress
// are taken only from a signed-in player; a leaderboard keeps the player's best score and progress
// 100 unlocks. Its screens are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// The signedIn flag, set by Authenticate and cleared by SignOut, gates ReportScore and
    /// ReportProgress. The boards and unlocked lists last as long as this instance, and Restart
    /// replaces that instance.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        readonly List<string> unlocked = new List<string>();
        bool signedIn;

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        internal static void Restart() => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public bool authenticated => signedIn;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Console.WriteLine("Play Games: signed in");
            callback(true);
        }

        public void SignOut()
        {
            signedIn = false;
            Console.WriteLine("Play Games: signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!boards.TryGetValue(board, out long best) || score > best))
            {
                boards[board] = score;
            }
            callback(signedIn);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn && progress >= 100.0 && !unlocked.Contains(achievementID))
            {
                unlocked.Add(achievementID);
                Console.WriteLine("Play Games: achievement unlocked " + achievementID);
            }
            callback(signedIn);
        }

        public void ShowLeaderboardUI() =>
            Console.WriteLine("Play Games leaderboards: " + string.Join(", ", boards.Select(board => board.Key + " " + board.Value)));

        public void ShowLeaderboardUI(string leaderboardId) =>
            Console.WriteLine("Play Games leaderboard " + leaderboardId + ": " + (boards.TryGetValue(leaderboardId, out long best) ? best.ToString() : "no score"));

        public void ShowAchievementsUI() => Console.WriteLine("Play Games achievements: " + string.Join(", ", unlocked));
    }
}
