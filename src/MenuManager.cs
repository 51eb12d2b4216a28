/*
 * Handles the main menu's buttons. On Start it hands this scene's sound icon to the persistent
 * SoundManager and sets the sprite from the "sounds" preference. Store, policy and social buttons
 * open external pages. The leaderboard and achievement buttons go through GPServices. The sound
 * buttons delegate to SoundManager, which checks the preference before playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	public GameObject infoPanel;
    public GameObject SoundImg2;


    private void Start()
    {
        // SoundManager outlives scene loads, so each menu load must give it the icon that now
        // exists; otherwise soundBtn would change a destroyed object.
        SoundManager.Instance.SoundImg = SoundImg2;

        // Only the exact string "ON" shows the on sprite; any other value, including a missing
        // key, shows the off sprite.
        if (PlayerPrefs.GetString("sounds").Equals("ON")) {
            SoundManager.Instance.SoundImg.GetComponent<Image>().sprite = SoundManager.Instance.SoundON_Img;
        } else {
            SoundManager.Instance.SoundImg.GetComponent<Image>().sprite = SoundManager.Instance.SoundOFF_Img;
        }
    }

    /// <summary>
    /// Opens the app's store listing through a market URI.
    /// </summary>
    public void rateBtn() {
        Application.OpenURL("market://details?id=com.examplestudio.swipeit");  
        Debug.Log("Rating My App");
    }


	public void privacyPolicy() {
        Application.OpenURL("http://examplestudio.example/privacy-policy/");
        Debug.Log("privacyPolicy");
    }

    public void facebookPageLink() {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
        Debug.Log("facebookPage");
    }

    public void leaderBoardBtn() {
        // The leaderboard and achievement screens are shown by the GPServices singleton; this
        // class only forwards the tap.
        GPServices.Instance.showLeaderBoard();
        Debug.Log("Open LeaderBoard");
    }

    public void achievementBtn() {
        GPServices.Instance.showAchievement();
        Debug.Log("open achievement");
    }

	public void noAdsBtn() {
        Debug.Log("NoAds button");
    }

	public void autoRecordBtn() {
        Debug.Log("autoRecordBtn");
    }

	public void soundBtn() {      
        SoundManager.Instance.soundBtn();
        Debug.Log("soundBtn");
	}

	public void shareBtn() {
        Debug.Log("shareBtn");
    }

	public void moreGamesBtn() {
        Application.OpenURL("market://search?q=pub:Example+Studio");
        Debug.Log("moreGamesBtn");
    }

	/// <summary>
	/// The info panel is shown and hidden only by toggling its active state.
	/// </summary>
	public void InfoPanelBtn() {       
        infoPanel.SetActive(true);       
    }

    public void InfoPanelCloseBtn() {       
        infoPanel.SetActive(false);    
    }
    
	/// <summary>
	/// These wrappers let UI buttons in this scene reach the persistent SoundManager, which cannot
	/// be wired in the Inspector across scenes.
	/// </summary>
	public void gameMenuButtonSound() {       
        SoundManager.Instance.gameMenuButtonSound();        
    }

	public void gameSelectSound() {       
        SoundManager.Instance.gameSelectSound();
    }

    public void gameEndSound() {
        SoundManager.Instance.gameEndSound();
    }

	public void gameStarSound() {
        SoundManager.Instance.gameStarSound();
    }

	public void gameAlertSound() {
        SoundManager.Instance.gameAlertSound();
    }
}
