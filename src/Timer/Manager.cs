/*
 * Button and sound handlers for the Timer scene's UI. Home and play restore normal time, set
 * banner visibility and load a scene, while continue hides the game over panel and resumes play.
 * The other handlers forward to the shared sound and timer leaderboard singletons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Timer
{
    public class Manager : MonoBehaviour
    {
        //buttons
        public void homeBtn()
        {
            AdManager.Instance.ShowIntersistial();
            // Game over stops time, so Time.timeScale goes back to 1 before the scene changes.
            Time.timeScale = 1f;
            AdManager.Instance.ShowBanner();
            SceneManager.LoadScene("Main");
        }

        public void playBtn()
        {
            AdManager.Instance.ShowIntersistial();
            SoundManager.Instance.gameBackgroundSound_Play();
            Time.timeScale = 1f;
            AdManager.Instance.HideBanner();
            SceneManager.LoadScene("Timer");
            InputController.Instance.canDetectTouch = true;

        }

        public void rewardedBtn()
        {
            // Here gameOverScreen(false) leaves time and input alone, so both are restored next;
            // the countdown, frozen with time, then carries on.
            Player.Instance.gameOverScreen(false);
            Time.timeScale = 1f;
            InputController.Instance.canDetectTouch = true;
        }

        public void playLastRecordingBtn()
        {
        }

        public void shareModalBtn()
        {
        }

        //sounds
        public void gameMenuButtonSound()
        {
            SoundManager.Instance.gameMenuButtonSound();
        }

        public void gameEndSound()
        {
            SoundManager.Instance.gameEndSound();
        }

        public void gameStarSound()
        {
            SoundManager.Instance.gameStarSound();
        }

        public void gameAlertSound()
        {
            SoundManager.Instance.gameAlertSound();
        }


        public void gameLeaderboard()
        {
            GPServices.Instance.showLeaderBoard_timer();
        }
    }
}
