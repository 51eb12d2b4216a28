/*
 * Checks Play Games sign-in and what it gates: the stored GPLoginChoice, leaderboard and
 * achievement buttons that sign in first when signed out, the score a board keeps, and milestone
 * achievements unlocked from the live score or, in Timer, the seconds survived. Unlocks show as
 * "achievement unlocked <id>" lines in what a step printed.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayGamesTests : GameTest
    {
        [Fact]
        public void LogoutIsRememberedAndLoginSignsInAgain()
        {
            // A fresh launch signs in and stores "true"; logging out stores "false", and the next
            // launch reads it and stays signed out until the login button.
            Assert.Equal("true", PlayerPrefs.GetString("GPLoginChoice"));
            Assert.Contains("Play Games: signed out", Run("tap GPServices.logout"));
            Assert.Equal("false", PlayerPrefs.GetString("GPLoginChoice"));
            Run("quit");
            Assert.DoesNotContain("Play Games: signed in", Launch());
            Assert.Contains("Play Games: signed in", Run("tap GPServices.login"));
            Assert.Equal("true", PlayerPrefs.GetString("GPLoginChoice"));
        }

        [Fact]
        public void LeaderboardButtonsSignInFirstWhenSignedOut()
        {
            // Signed in, the button shows the boards straight away; signed out, the same tap signs
            // in first, stores "true", then shows them.
            Assert.Contains("Play Games leaderboards:", Run("tap MenuManager.leaderBoardBtn"));
            Run("tap GPServices.logout");
            string printed = Run("tap MenuManager.leaderBoardBtn");
            Assert.Contains("Play Games: signed in", printed);
            Assert.Contains("Play Games leaderboards:", printed);
            Assert.Equal("true", PlayerPrefs.GetString("GPLoginChoice"));

            // The in-game button behaves alike, and the Timer board has no score because no Timer
            // game has ended.
            Run("tap SceneLoader.gameType_Timer", "tap GPServices.logout");
            printed = Run("tap Manager.gameLeaderboard");
            Assert.Contains("Play Games: signed in", printed);
            Assert.Contains("Play Games leaderboard LEADERBOARD_ID_TIMER: no score", printed);
        }

        [Fact]
        public void AchievementsButtonSignsInFirstWhenSignedOut()
        {
            Run("tap GPServices.logout");
            string printed = Run("tap MenuManager.achievementBtn");
            Assert.Contains("Play Games: signed in", printed);
            Assert.Contains("Play Games achievements:", printed);
            Assert.Equal("true", PlayerPrefs.GetString("GPLoginChoice"));
        }

        [Fact]
        public void BoardKeepsTheBestScore()
        {
            // A second game, ended after a one-step move, scores 0 and leaves the board at the
            // first game's score.
            Run("tap SceneLoader.gameType_Classic", "hold 10 0 6", "wait 70");
            string score = TextOf("ScoreText");
            Run("tap Manager.playBtn", "hold 1 0 1", "wait 70");
            Assert.Equal("0", TextOf("ScoreText"));
            Assert.Contains("Play Games leaderboard LEADERBOARD_ID_CLASSIC: " + score, Run("tap Manager.gameLeaderboard"));
        }

        [Fact]
        public void LiveScoreUnlocksMilestones()
        {
            Run("tap SceneLoader.gameType_Classic");
            // One step with score 10 unlocks both the 5 and the 10 point milestones, and the
            // achievements list then holds the 10 point one.
            Classic.Player.Instance.score = 10;
            string printed = Run("wait 1");
            Assert.Contains("achievement unlocked " + GPGSIds.achievement_5_points_scored__classic, printed);
            Assert.Contains("achievement unlocked " + GPGSIds.achievement_10_points_scored__classic, printed);
            Assert.Contains(GPGSIds.achievement_10_points_scored__classic, Run("tap GPServices.showAchievement"));
        }

        [Fact]
        public void EachMilestoneUnlocksAtItsThresholdAndNotBelow()
        {
            (string mode, string id, int points)[] milestones =
            {
                ("Classic", GPGSIds.achievement_5_points_scored__classic, 5),
                ("Classic", GPGSIds.achievement_10_points_scored__classic, 10),
                ("Classic", GPGSIds.achievement_15_points_scored__classic, 15),
                ("Classic", GPGSIds.achievement_25_points_scored__classic, 25),
                ("Classic", GPGSIds.achievement_50_points_scored__classic, 50),
                ("Classic", GPGSIds.achievement_75_points_scored__classic, 75),
                ("Classic", GPGSIds.achievement_110_points_scored__classic, 110),
                ("Timer", GPGSIds.achievement_20_sec_survived__timer, 20),
                ("Timer", GPGSIds.achievement_30_sec_survived__timer, 30),
                ("Timer", GPGSIds.achievement_45_sec_survived__timer, 45),
                ("Timer", GPGSIds.achievement_60_sec_survived__timer, 59),
                ("Evil", GPGSIds.achievement_15_points_scored__hard, 15),
                ("Evil", GPGSIds.achievement_25_points_scored__hard, 25),
                ("Evil", GPGSIds.achievement_35_points_scored__hard, 35),
                ("Evil", GPGSIds.achievement_50_points_scored__hard, 50),
                ("Expert", GPGSIds.achievement_15_points_scored__expert, 15),
                ("Expert", GPGSIds.achievement_25_points_scored__expert, 25),
                ("Expert", GPGSIds.achievement_35_points_scored__expert, 35),
                ("Expert", GPGSIds.achievement_50_points_scored__expert, 50),
            };
            // The scene is loaded only when the mode changes, so one mode's milestones are tried
            // in table order in the same scene, each just below and then at its threshold.
            foreach ((string mode, string id, int points) in milestones)
            {
                if (GPServices.Instance.currentScene != mode)
                {
                    Run("load " + mode);
                }
                // For the score modes points - 0.1 floors to one below, e.g. 5 gives 4.9 and then
                // 4; in Timer it leaves 0.1 second short.
                Live(mode, points - 0.1f);
                Assert.DoesNotContain(id, Run("wait 1"));
                Live(mode, points);
                Assert.Contains("achievement unlocked " + id, Run("wait 1"));
            }
        }

        [Fact]
        public void MilestoneReachedSignedOutUnlocksOnSignIn()
        {
            // Signed out, a reached milestone prints no unlock over three steps; the login then
            // unlocks it.
            Run("tap GPServices.logout", "tap SceneLoader.gameType_Expert");
            Expert.Player.Instance.score = 15;
            Assert.DoesNotContain("achievement unlocked", Run("wait 3"));
            Assert.Contains("achievement unlocked " + GPGSIds.achievement_15_points_scored__expert, Run("tap GPServices.login"));
        }

        /// <summary>Sets the live score, or the seconds survived in Timer, that GPServices reads.</summary>
        static void Live(string mode, float value)
        {
            // Timer keeps the time left, so seconds survived are initialTime minus countDownTime,
            // and setting countDownTime to initialTime - value makes that difference value; the
            // other modes floor value into an int score.
            switch (mode)
            {
                case "Classic":
                    Classic.Player.Instance.score = (int)System.Math.Floor(value);
                    break;
                case "Timer":
                    Timer.ObstacleManager.Instance.countDownTime = Timer.ObstacleManager.Instance.initialTime - value;
                    break;
                case "Evil":
                    Evil.Player.Instance.score = (int)System.Math.Floor(value);
                    break;
                default:
                    Expert.Player.Instance.score = (int)System.Math.Floor(value);
                    break;
            }
        }
    }
}
