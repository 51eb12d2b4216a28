/*
 * Plays menu and game sound effects and background music, gated on the "sounds" preference. Awake
 * makes sure the preference exists, defaulting to "ON". Start keeps the first instance as a
 * singleton that survives scene loads and destroys later copies. soundBtn flips the preference and
 * swaps the icon that MenuManager assigns to SoundImg.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

    public GameObject menuButtonSound;
    public GameObject selectSound;
    public GameObject endSound;
    public GameObject starSound;
    public GameObject alertSound;

    public GameObject backgroundMusic;

    public Sprite SoundON_Img;
    public Sprite SoundOFF_Img;

    public GameObject SoundImg;

    /// <summary>
    /// Set only in Start, so it is null until the first instance's Start has run.
    /// </summary>
    public static SoundManager Instance { get; private set; }

    private void Awake() {       
        if (!PlayerPrefs.HasKey("sounds")) {
            PlayerPrefs.SetString("sounds", "ON");
        }
    }

    // Use this for initialization
    void Start () {

        //singleton code
        if (Instance) {
            // A scene reload brings a second copy; destroying it keeps the first instance and its
            // audio sources.
            DestroyImmediate(gameObject);
        }
        else {
            Instance = this;
            // Keeps music playing across scene changes.
            DontDestroyOnLoad(gameObject);
        }


    }

    /// <summary>
    /// Turning sound off pauses the music. Turning it back on only changes the flag and icon; the
    /// music stays paused until gameBackgroundSound_Play is called.
    /// </summary>
    public void soundBtn() {     
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            PlayerPrefs.SetString("sounds", "OFF");
            // SoundImg must have been set by MenuManager.Start before this runs.
            SoundImg.GetComponent<Image>().sprite = SoundOFF_Img;
            backgroundMusic.GetComponent<AudioSource>().Pause();
        }
        else {
            PlayerPrefs.SetString("sounds", "ON");
            SoundImg.GetComponent<Image>().sprite = SoundON_Img;
        }
    }

    /// <summary>
    /// Each effect method plays only when the preference is exactly "ON"; otherwise it does
    /// nothing.
    /// </summary>
    public void gameMenuButtonSound() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            menuButtonSound.GetComponent<AudioSource>().Play();
        }
    }

    public void gameSelectSound() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            selectSound.GetComponent<AudioSource>().Play();
        }
    }

	public void gameEndSound() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            endSound.GetComponent<AudioSource>().Play();
        }
    }

	public void gameStarSound() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            starSound.GetComponent<AudioSource>().Play();
        }
    }

	public void gameAlertSound() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            alertSound.GetComponent<AudioSource>().Play();
        }
    }

    //........Background Music Play-Pause......

    public void gameBackgroundSound_Play() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            backgroundMusic.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// When sounds are off, nothing happens here; switching sound off in soundBtn has already
    /// paused the music.
    /// </summary>
    public void gameBackgroundSound_Pause() {
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            backgroundMusic.GetComponent<AudioSource>().Pause();
        }
    }

}
