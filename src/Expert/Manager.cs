/*
 * Button and sound handlers for the Expert scene's UI. Home and play restore normal time, set
 * banner visibility and load a scene, while continue hides the game over panel and resumes play.
 * The other handlers forward to the shared sound and expert leaderboard singletons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Expert
{
    public class Manager : MonoBehaviour
    {
        //buttons
        public void homeBtn()
        {
            AdManager.Instance.ShowIntersistial();
            // A collision sets Time.timeScale to 0, so it is reset to 1 before the next scene
            // runs.
            Time.timeScale = 1f;
            AdManager.Instance.ShowBanner();
            SceneManager.LoadScene("Main");
        }

        public void playBtn()
        {
            SoundManager.Instance.gameBackgroundSound_Play();
            AdManager.Instance.ShowIntersistial();
            Time.timeScale = 1f;
            AdManager.Instance.HideBanner();
            SceneManager.LoadScene("Expert");

            InputController.Instance.canDetectTouch = true;
        }

        public void rewardedBtn()
        {
            // Keeps the current score and run, hides the panel, and restores the time and touch
            // input that game over switched off.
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
            GPServices.Instance.showLeaderBoard_expert();
        }
    }
}
