/*
 * Button and sound handlers for the Classic game screens. They forward to ad, sound, scene and
 * leaderboard singletons, and they reset the time scale before any scene change or resume.
 */
using UnityEngine;
using Classic;
using UnityEngine.SceneManagement;
namespace Classic
{
    public class Manager : MonoBehaviour
    {
        /// <summary>
        /// Shows the interstitial, restores normal time in case play was paused, shows the banner
        /// again and loads the Main scene.
        /// </summary>
        public void homeBtn(){
            
            AdManager.Instance.ShowIntersistial();
            Time.timeScale=1;
            AdManager.Instance.ShowBanner();
            SceneManager.LoadScene("Main");
            
        }
        /// <summary>
        /// Starts the background music, then reloads the Classic scene with the banner hidden.
        /// </summary>
        public void playBtn(){
            SoundManager.Instance.gameBackgroundSound_Play();
           
            AdManager.Instance.ShowIntersistial();
            Time.timeScale=1;
            AdManager.Instance.HideBanner();

            SceneManager.LoadScene("Classic");
            // Written after LoadScene, which in Unity finishes on a later frame, so this still
            // reaches the current scene's InputController.
            InputController.Instance.canDetectTouch=true;
            

        }
        /// <summary>
        /// Continues in the current scene without a reload by passing false to the player's
        /// game-over screen and turning time and touch input back on.
        /// </summary>
        public void rewardedBtn(){
            Player.Instance.gameOverScreen(false);
            Time.timeScale=1;
            InputController.Instance.canDetectTouch=true;
         
        }
        public void playLastRecordingBtn(){
            
        }
        public void shareModalBtn(){
            
        }
        public void gameMenuButtonSound(){
            
            SoundManager.Instance.gameMenuButtonSound();
        }
        public void gameEndSound(){
            SoundManager.Instance.gameEndSound();
        }
        public void gameStarSound(){
            SoundManager.Instance.gameStarSound();
        }
        public void gameAlertSound(){
            SoundManager.Instance.gameAlertSound();
        }

        public void gameLeaderboard(){
            GPServices.Instance.showLeaderBoard_classic();
        }



    }

}
