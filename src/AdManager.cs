/*
 * Keeps a single ad controller alive across scenes. On start it initializes mobile ads and loads
 * an interstitial, a rewarded video and a bottom banner, the first loads sharing one request.
 * Callers show ads through the public methods. After each show attempt, a coroutine reloads that
 * ad after a delay. Interstitials appear only after a run of calls.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public string appID;

	public string bannerId;

	public string intersistialId;

	public string rewardedVideoId;

	/// <summary>
	/// Counts ShowIntersistial calls since the last show attempt. It goes back to 0 once it exceeds
	/// AdsAfterGameCount.
	/// </summary>
	private int count;

	/// <summary>
	/// With the default 5, the sixth call attempts the interstitial, because count must exceed this
	/// value, not equal it.
	/// </summary>
	public int AdsAfterGameCount = 5;

	private string giveReward = "No";

	private BannerView bannerView;

	private InterstitialAd interstitial;

	private RewardBasedVideoAd rewardBasedVideo;

	private AdRequest ADrequest;

	private Coroutine interstitialRoutine;

	private Coroutine rewardedRoutine;

	public static AdManager Instance { get; set; }

	private void Start()
	{
		// A later copy destroys itself, so only the first instance persists across scene loads.
		if (Instance)
		{
			DestroyImmediate(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		MobileAds.Initialize(appID);
		interstitial = new InterstitialAd(intersistialId);
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		ADrequest = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(ADrequest, rewardedVideoId);
		interstitial.LoadAd(ADrequest);
		RequestBanner();
	}

	private void RequestBanner()
	{
		bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.LoadAd(ADrequest);
		// The banner hides only when the stored string is exactly "false". A missing key reads as
		// an empty string, so the banner stays visible.
		if (PlayerPrefs.GetString("showBanner").Equals("false"))
		{
			bannerView.Hide();
		}
	}

	public void ShowBanner()
	{
		bannerView.Show();
	}

	public void HideBanner()
	{
		bannerView.Hide();
	}

	public void ShowIntersistial()
	{
		count++;
		if (count > AdsAfterGameCount)
		{
			// Stops a pending reload so that only one delayed reload is queued.
			if (interstitialRoutine != null)
			{
				StopCoroutine(interstitialRoutine);
			}
			if (interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			// The reload runs even when no ad was ready. An ad that failed to load is requested
			// again after 4 seconds.
			interstitialRoutine = StartCoroutine(requestIntersistial());
			count = 0;
		}
	}

	private IEnumerator requestIntersistial()
	{
		yield return new WaitForSeconds(4f);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowRewarded()
	{
		if (rewardedRoutine != null)
		{
			StopCoroutine(rewardedRoutine);
		}
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		rewardedRoutine = StartCoroutine(requestRewarded());
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		giveReward = "Yes";
	}

	private IEnumerator requestRewarded()
	{
		yield return new WaitForSeconds(2f);
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedVideoId);
	}

	/// <summary>
	/// Lets callers check that a rewarded video is ready before calling ShowRewarded.
	/// </summary>
	public bool isAdLoadedForShow()
	{
		return rewardBasedVideo.IsLoaded();
	}

	private void Update()
	{
		if (giveReward.Equals("Yes"))
		{
			giveReward = "No";
		}
	}
}
