/*
 * Button and sound handlers for the Evil scene's UI. Home and play restore normal time, set banner
 * visibility and load a scene, while continue hides the game over panel and resumes play. The
 * other handlers forward to the shared sound and leaderboard singletons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evil
{
    public class Manager : MonoBehaviour
    {
        //buttons
        public void homeBtn()
        {
            AdManager.Instance.ShowIntersistial();
            // Game over sets Time.timeScale to 0, so it is put back to 1 before leaving the scene.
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
            SceneManager.LoadScene("Evil");

            InputController.Instance.canDetectTouch = true;
        }

        public void rewardedBtn()
        {
            // Resumes the same run with the score kept, hiding the panel and restoring time and
            // touch input, which a collision had stopped.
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
            GPServices.Instance.showLeaderBoard_hard();
        }
    }
}
