/*
 * Plays each game mode through the command runner and checks the ball, obstacles, score, timer,
 * game over panel, best scores and leaderboard posts. As the expected positions show, "hold x y n"
 * moves the ball by (x, y) on each of n steps and "wait n" advances n steps untouched. Game over
 * sets Time.timeScale to 0, and then holds and waits move nothing until a continue or a new game
 * restores 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ModeTests : GameTest
    {
        static Vector3 Position(string name) => Named(name).transform.position;

        static Vector2 Velocity(string name) => Named(name).GetComponent<Rigidbody2D>().velocity;

        /// <summary>
        /// Each row gives the mode, the obstacle speed expected along x and y once play starts, and
        /// the leaderboard its score goes to.
        /// </summary>
        [Theory]
        [InlineData("Classic", 194.4f, 345.6f, "LEADERBOARD_ID_CLASSIC")]
        [InlineData("Timer", 216f, 384f, "LEADERBOARD_ID_TIMER")]
        [InlineData("Evil", 194.4f, 345.6f, "LEADERBOARD_ID_HARD")]
        [InlineData("Expert", 194.4f, 345.6f, "LEADERBOARD_ID_EXPERT")]
        public void ModePlaysFromFirstMoveToGameOver(string mode, float vx, float vy, string board)
        {
            Run("tap SceneLoader.gameType_" + mode);
            // Entering a mode writes its best score as 0, which HasKey tells apart from GetInt's
            // default of 0 for a missing key.
            Assert.Equal(0, PlayerPrefs.GetInt(mode + "BestScore"));
            Assert.True(PlayerPrefs.HasKey(mode + "BestScore"));
            float knob = mode == "Expert" ? Named("Knob1").transform.eulerAngles.z : 0f;
            // Obstacles stay still before the first move, but Expert's knobs already turn: Knob1
            // gains 70 degrees over these 60 steps and Knob2 turns the same the other way, modulo
            // 360.
            Run("wait 60");
            if (mode == "Expert")
            {
                Assert.Equal((knob + 70f) % 360f, Named("Knob1").transform.eulerAngles.z, 0.1f);
                Assert.Equal((360f - knob - 70f + 360f) % 360f, Named("Knob2").transform.eulerAngles.z, 0.1f);
            }
            Assert.Equal(0f, Velocity("Obstacle1").x);

            // Six steps of 10 bring the ball to x = 60, collect the first star for a score of 1
            // and start every obstacle; Evil's four walls also move at 80.
            string star = Run("hold 10 0 6");
            Assert.Equal(60f, Position("Ball").x);
            for (int i = 1; i <= 4; i++)
            {
                Assert.Equal(vx, System.Math.Abs(Velocity("Obstacle" + i).x), 2);
                Assert.Equal(vy, System.Math.Abs(Velocity("Obstacle" + i).y), 2);
            }
            if (mode == "Evil")
            {
                Assert.Equal(new Vector2(80, 0), Velocity("EvilTop"));
                Assert.Equal(new Vector2(-80, 0), Velocity("EvilBottom"));
                Assert.Equal(new Vector2(0, 80), Velocity("EvilLeft"));
                Assert.Equal(new Vector2(0, -80), Velocity("EvilRight"));
            }
            Assert.Equal("1", TextOf("ScoreText"));
            Assert.Contains("Play: StarSound", star);
            // The collected star is gone and a replacement, named with Unity's "(Clone)" suffix,
            // lies within ±270 by ±470.
            Assert.DoesNotContain(Host.Objects, gameObject => gameObject.name == "Star");
            Vector3 newStar = Position("Star(Clone)");
            Assert.InRange(newStar.x, -270f, 270f);
            Assert.InRange(newStar.y, -470f, 470f);

            // Seventy more steps end the game: music pauses, the end sound plays, and on a first
            // game the panel shows the score as both score and best.
            string hit = Run("wait 70");
            Assert.Contains("Pause: BackgroundMusic", hit);
            Assert.Contains("Play: EndSound", hit);
            Assert.True(Named("GameOverPanel").activeSelf);
            string score = TextOf("ScoreText");
            Assert.Equal(score, TextOf("GameOverScore"));
            Assert.Equal("BEST : " + score, TextOf("GameOverBest"));
            Assert.True(BannerShown);
            Assert.Equal(0f, Time.timeScale);
            // With time stopped a hold moves neither obstacle nor ball, and the posted score
            // matches the panel.
            Vector3 obstacle = Position("Obstacle1");
            Assert.Contains("Play Games leaderboard " + board + ": " + score, Run("hold 10 0 5", "tap Manager.gameLeaderboard"));
            Assert.Equal(obstacle, Position("Obstacle1"));
            Assert.Equal(60f, Position("Ball").x);
            if (mode == "Expert")
            {
                knob = Named("Knob1").transform.eulerAngles.z;
                Run("wait 10");
                Assert.Equal(knob, Named("Knob1").transform.eulerAngles.z);
            }

            // Relaunching reads the best score back from the same prefs file.
            Run("quit");
            Launch();
            Assert.Equal(int.Parse(score), PlayerPrefs.GetInt(mode + "BestScore"));
        }

        [Fact]
        public void BallStopsAtEachWallAndMovesOnlyWhileTouched()
        {
            // Five steps of -95 give y = -475, where the ball stops; x stops at 275, and one step
            // of (-550, 950) from (275, -475) lands exactly on (-275, 475).
            Run("tap SceneLoader.gameType_Classic", "hold 0 -95 5");
            Assert.Equal(new Vector3(0f, -475f), Position("Ball"));
            Run("hold 55 -1 5");
            Assert.Equal(new Vector3(275f, -475f), Position("Ball"));
            Run("hold 1 0 1");
            Assert.Equal(new Vector3(275f, -475f), Position("Ball"));
            Run("hold -550 950 1");
            Assert.Equal(new Vector3(-275f, 475f), Position("Ball"));
            // Pushing further into the corner, then 5 untouched steps, leave it there: the ball
            // moves only while touched.
            Run("hold -1 1 1", "wait 5");
            Assert.Equal(new Vector3(-275f, 475f), Position("Ball"));
        }

        [Fact]
        public void ObstaclesBounceOffTheWallsUntilOneHitsTheBall()
        {
            Run("tap SceneLoader.gameType_Classic");
            // Pushing 600 then 10 more upward stops at the top wall, 475, and prints the wall
            // collision once.
            Assert.Equal(1, Count(Run("hold 0 10 60", "hold 0 1 10"), "Collided with wall"));
            Assert.Equal(new Vector3(0f, 475f), Position("Ball"));

            // After 150 steps play goes on, every obstacle is within ±300 by ±500 and at least one
            // moves left or down.
            Run("wait 150");
            Assert.Equal(1f, Time.timeScale);
            for (int i = 1; i <= 4; i++)
            {
                Assert.InRange(Position("Obstacle" + i).x, -300f, 300f);
                Assert.InRange(Position("Obstacle" + i).y, -500f, 500f);
            }
            Assert.Contains(new[] { 1, 2, 3, 4 }, i => Velocity("Obstacle" + i).x < 0f || Velocity("Obstacle" + i).y < 0f);

            // With no star collected, the obstacle hit gives a best of 0 and posts 0 to the
            // Classic board.
            Assert.Contains("Collided with Obstacle", Run("wait 300"));
            Assert.True(Named("GameOverPanel").activeSelf);
            Assert.Equal("BEST : 0", TextOf("GameOverBest"));
            Assert.Contains("Play Games leaderboard LEADERBOARD_ID_CLASSIC: 0", Run("tap Manager.gameLeaderboard"));
        }

        [Fact]
        public void OnlyAHigherScoreReplacesTheBest()
        {
            // Setting score directly and calling gameOverScreen(true) tries 3, 2 and 4 against the
            // stored 3; only 4 replaces it, and Evil's key stays unset.
            PlayerPrefs.SetInt("ClassicBestScore", 3);
            Run("tap SceneLoader.gameType_Classic");
            Classic.Player.Instance.score = 3;
            Classic.Player.Instance.gameOverScreen(true);
            Assert.Equal("BEST : 3", TextOf("GameOverBest"));
            Classic.Player.Instance.score = 2;
            Classic.Player.Instance.gameOverScreen(true);
            Assert.Equal("BEST : 3", TextOf("GameOverBest"));
            Classic.Player.Instance.score = 4;
            Classic.Player.Instance.gameOverScreen(true);
            Assert.Equal("BEST : 4", TextOf("GameOverBest"));
            Assert.Equal(4, PlayerPrefs.GetInt("ClassicBestScore"));
            Assert.Equal(0, PlayerPrefs.GetInt("EvilBestScore"));
        }

        [Fact]
        public void TimerCountsDownTurnsRedAndEndsTheGame()
        {
            Run("tap SceneLoader.gameType_Timer");
            Assert.Equal("60", TextOf("TimerText"));
            // The clock stays at 60 until the first move.
            Run("wait 30");
            Assert.Equal("60", TextOf("TimerText"));
            // The ball moves to the top left corner, which no bouncing obstacle reaches; the first
            // move starts the clock.
            Run("hold -27 47 10", "wait 2421");
            // At 19 shown the fill is 19.5/60 and the radial not yet red; 420 steps later, at 12,
            // radial and text are both red.
            Image radial = Named("TimerRadial").GetComponent<Image>();
            Assert.Equal("19", TextOf("TimerText"));
            Assert.Equal(19.5f / 60f, radial.fillAmount, 0.01f);
            Assert.NotEqual((Color)new Color32(229, 108, 108, 225), radial.color);
            Run("wait 420");
            Assert.Equal("12", TextOf("TimerText"));
            Assert.Equal((Color)new Color32(229, 108, 108, 225), radial.color);
            Assert.Equal((Color)new Color32(229, 108, 108, 225), Named("TimerText").GetComponent<Text>().color);
            Assert.False(Named("GameOverPanel").activeSelf);
            Run("wait 780");
            Assert.True(Named("GameOverPanel").activeSelf);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("0", TextOf("TimerText"));

            // A continue after the time is up plays on with the clock stopped.
            Assert.DoesNotContain("Pause: BackgroundMusic", Run("tap Manager.rewardedBtn", "wait 130"));
            Assert.False(Named("GameOverPanel").activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(0f, Named("TimerRadial").GetComponent<Image>().fillAmount, 0.001f);
        }

        [Fact]
        public void TimerBallMovesOnFromWhereTheScenePlacesIt()
        {
            // Host.LoadNow opens Timer without the menu; a zero hold leaves the hand-placed ball
            // where it is and a hold of 5 moves it from there.
            Host.LoadNow("Timer");
            Named("Ball").transform.position = new Vector3(-100f, 200f);
            Run("hold 0 0 1");
            Assert.Equal(new Vector3(-100f, 200f), Position("Ball"));
            Run("hold 5 0 1");
            Assert.Equal(new Vector3(-95f, 200f), Position("Ball"));
        }

        [Fact]
        public void RewardedContinueKeepsTheScoreAndPlayAgainStartsOver()
        {
            // The continue resumes with time at 1 and the same score; the ball, left at (60, 0),
            // reaches (60, 20) after two steps of 10.
            Run("tap SceneLoader.gameType_Classic", "hold 10 0 6", "wait 70");
            string score = TextOf("ScoreText");
            Run("tap Manager.rewardedBtn");
            Assert.False(Named("GameOverPanel").activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Run("hold 0 10 2");
            Assert.Equal(new Vector3(60f, 20f), Position("Ball"));
            Assert.Equal(score, TextOf("ScoreText"));
            Assert.Contains("Play: AlertSound", Run("tap Manager.gameAlertSound"));

            // Play again after the next game over resets score and ball, restarts the music, hides
            // the banner and restores time.
            Run("wait 200");
            string again = Run("tap Manager.playBtn");
            Assert.Equal("0", TextOf("ScoreText"));
            Assert.Equal(new Vector3(0f, 0f), Position("Ball"));
            Assert.Contains("Play: BackgroundMusic", again);
            Assert.False(BannerShown);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void HomeGoesBackToTheMenuWithTimeRunning()
        {
            // Home from game over reaches the menu, found by its LanguageManager object, with time
            // at 1 and the banner still shown.
            Run("tap SceneLoader.gameType_Evil", "hold 10 0 6", "wait 70", "tap Manager.homeBtn");
            Assert.NotNull(Named("LanguageManager"));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(BannerShown);
        }
    }
}
