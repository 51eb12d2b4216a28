/*
 * Shows at most one cross-promotion ad per app session on Android. After a short delay, Start
 * downloads a JSON list of bundle IDs. It keeps only the entries that are not this app, are marked
 * "ON" under Visibility and are not installed, then picks one at random. ShowPromoAds picks one of
 * that app's image names at random, looks up its download link, loads the image into the promo
 * panel and sets the persistent CrossAppHelper flag. That flag makes later scene loads skip the
 * whole process. The two button handlers close the panel; the link button also opens the store
 * page for the chosen ID.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using System;
using LitJson;

public class crossAppPromotion : MonoBehaviour
{
    public string JSONUrl;
    private string JSON_string;
    public static crossAppPromotion Instance{ set; get; }
    private List<string> CompleteGameList = new List<string>();
    JsonData gameListData;
    private string gameID;
    private List<string> notInstalledGames = new List<string>();
    public GameObject appPromotionPanel;
    public GameObject appPromoImage;
    private string currentAppPackageName;
    IEnumerator Start()
    {
        // The half-second wait gives CrossAppHelper time to run its Start and set its Instance
        // before it is read here.
        yield return new WaitForSeconds(0.5f);

        if (!CrossAppHelper.Instance.promoAdShownOnce)
        {
            // Instance is set only on this path, so it stays unset once a promo has been shown.
            Instance = this;
            currentAppPackageName = Application.identifier;

            WWW jsonLoad = new WWW(JSONUrl);
            yield return jsonLoad;
            // Sent whether or not the download failed.
            Analytics.CustomEvent ("jsonFileLoaded");
            if (string.IsNullOrEmpty(jsonLoad.error))
            {
                JSON_string = System.Text.Encoding.UTF8.GetString(jsonLoad.bytes);
                gameListData = JsonMapper.ToObject(JSON_string);


                // The JSON is read as an object holding a "GameBundelIDs" array, a "Visibility"
                // map from ID to "ON", one image-name array per ID and an "ImgDownloadLink" map
                // from image name to URL.
                for (int i = 0; i < gameListData["GameBundelIDs"].Count; i++)
                {
                    CompleteGameList.Add((gameListData["GameBundelIDs"][i]).ToString());
                }
                for (int j = 0; j < CompleteGameList.Count; j++)
                {
                    // For example, with three IDs where one is this app, one is not "ON" and one
                    // is installed, the list ends empty and no promo is shown.
                    if (!CompleteGameList[j].Equals(currentAppPackageName) &&
                    ((gameListData["Visibility"][CompleteGameList[j]]).ToString()).Equals("ON")&&!IsAppInstalled(CompleteGameList[j]))
                    {
                        notInstalledGames.Add(CompleteGameList[j]);
                    }
                }
                Debug.Log("NOT INSTALLED GAMES COUNT = " + notInstalledGames.Count);
                if (notInstalledGames.Count > 0)
                {
                    // Random.Range with int arguments excludes the upper bound, so the index
                    // always falls inside the list.
                    StartCoroutine(ShowPromoAds(notInstalledGames[UnityEngine.Random.Range(0, notInstalledGames.Count)]));

                }
            }
            // Runs on both the success and error paths; on error nothing is shown.
            jsonLoad.Dispose();

        }

    }
    IEnumerator ShowPromoAds(string promotedAppBundelID)
    {
        //decide which app
        gameID = promotedAppBundelID;
        Debug.Log("PROMOTED APP = " + promotedAppBundelID);

        //decide which image
        int randomImgID = UnityEngine.Random.Range(0, gameListData[promotedAppBundelID].Count);
        string ImageName = (gameListData[promotedAppBundelID][randomImgID]).ToString();
        Debug.Log(promotedAppBundelID + " #### " + randomImgID + " #### " + ImageName
        + " #### " + (gameListData["ImgDownloadLink"][ImageName]).ToString());
        WWW ImageLoad = new WWW((gameListData["ImgDownloadLink"][ImageName]).ToString());
        yield return ImageLoad;
        Debug.Log("IMAGE LOADED");

        // The texture is taken before the download object is disposed.
        Texture2D texture = ImageLoad.texture;
        ImageLoad.Dispose();

        // The sprite covers the whole texture with a centered pivot.
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        appPromoImage.GetComponent<Image>().sprite = sprite;

        appPromotionPanel.SetActive(true);
        // Marks the session so that later loads of this component skip the download.
        CrossAppHelper.Instance.promoAdShownOnce = true;
        Analytics.CustomEvent("PromoAdsShown");
    }
    public void gameLinkBtn()
    {
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> ();
            parameters.Add ("Promo_GameClick", gameID);
            Analytics.CustomEvent ("PromoGameLinkOpened", parameters);
        }
        // Opens the Android market page for the chosen ID; gameID is set only after ShowPromoAds
        // has started.
        Application.OpenURL("market://details?id=" + gameID);
        Debug.Log("GOTO : " + "market://details?id=" + gameID);
        appPromotionPanel.SetActive(false);

    }
    public void closeBtn()
    {
        appPromotionPanel.SetActive(false);
        Analytics.CustomEvent("PromoAdsPanelClosed");
    }


    /// <summary>
    /// Asks the Android PackageManager for a launch intent; a non-null intent counts as installed.
    /// A package with no launchable activity, or an exception from the call, counts as not
    /// installed.
    /// </summary>
    public bool IsAppInstalled(string bundleID)
    {

        AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
         
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");

        Debug.Log(" ********LaunchOtherApp ");

        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (Exception ex)
        {
            Debug.Log("exception" + ex.Message);


        }
        // The Java object handles are disposed before returning; the intent is disposed only when
        // one was found.
        packageManager.Dispose();
        ca.Dispose();
        up.Dispose();
        if (launchIntent == null)
            return false;
        launchIntent.Dispose();
        return true;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
