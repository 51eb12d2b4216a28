/*
 * Starts a game mode. Each button hides the banner ad, starts background music when sounds are on,
 * and loads a scene by name. Each name must match a scene included in the build, or the load
 * fails.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour {

    /// <summary>
    /// Hiding the banner first keeps it from showing over the game scene.
    /// </summary>
    public void gameType_Classic() {
        AdManager.Instance.HideBanner();
        SoundManager.Instance.gameBackgroundSound_Play();
        SceneManager.LoadScene("Classic");
    }

    public void gameType_Timer() {
        AdManager.Instance.HideBanner();
        SoundManager.Instance.gameBackgroundSound_Play();
        SceneManager.LoadScene("Timer");
    }

    public void gameType_Evil() {
        AdManager.Instance.HideBanner();
        SoundManager.Instance.gameBackgroundSound_Play();
        SceneManager.LoadScene("Evil");
    }

    public void gameType_Expert() {
        AdManager.Instance.HideBanner();
        SoundManager.Instance.gameBackgroundSound_Play();
        SceneManager.LoadScene("Expert");
    }


}
