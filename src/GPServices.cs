/*
 * Wraps Google Play Games sign-in, leaderboards and achievements in a single object that persists
 * across scenes. Start activates the platform and signs in automatically unless the stored
 * "GPLoginChoice" is "false". Awake seeds that key first, so it always exists when Start reads it.
 * The UI methods sign in on demand, and on success they store the choice and call themselves
 * again. Each frame, Update reads the active mode's score or survival time from that mode's
 * singleton, chosen by currentScene. It then reports every achievement whose threshold has been
 * reached.
 */
using Classic;
using GooglePlayGames;
using Timer;
using UnityEngine;

public class GPServices : MonoBehaviour
{
	/// <summary>
	/// Each flag becomes true only in a successful ReportProgress callback. Until then, Update
	/// re-reports that achievement every frame while its threshold holds. The flags live only in
	/// memory, so a new launch reports reached achievements again.
	/// </summary>
	private bool achClassic5;

	private bool achClassic10;

	private bool achClassic15;

	private bool achClassic25;

	private bool achClassic50;

	private bool achClassic75;

	private bool achClassic110;

	private bool achTimer20;

	private bool achTimer30;

	private bool achTimer45;

	private bool achTimer60;

	private bool achHard15;

	private bool achHard25;

	private bool achHard35;

	private bool achHard50;

	private bool achExpert15;

	private bool achExpert25;

	private bool achExpert35;

	private bool achExpert50;

	/// <summary>
	/// These hold the last readings. They keep their values after a scene change, because Update
	/// refreshes only the branch that matches currentScene.
	/// </summary>
	private int classicScore;

	private float timerSeconds;

	private int evilScore;

	private int expertScore;

	public int currentRank;

	/// <summary>
	/// Must equal "Classic", "Timer", "Evil" or "Expert" for Update to read a value. Any other
	/// string leaves all readings unchanged.
	/// </summary>
	public string currentScene;

	public static GPServices Instance { get; private set; }

	private void Awake()
	{
		if (!PlayerPrefs.HasKey("GPLoginChoice"))
		{
			// Defaults to opt-in, so the first launch signs in automatically.
			PlayerPrefs.SetString("GPLoginChoice", "true");
		}
	}

	private void Start()
	{
		if (Instance)
		{
			// A later copy destroys itself, keeping the first instance and its achievement flags.
			DestroyImmediate(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		PlayGamesPlatform.Activate();
		if (PlayerPrefs.GetString("GPLoginChoice").Equals("true"))
		{
			// The result is ignored. After a failure the user stays signed out, and the UI methods
			// try again on demand.
			PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
			{
			});
		}
	}

	public void login()
	{
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
		});
		// The choice is stored at once, without waiting for the authentication result.
		PlayerPrefs.SetString("GPLoginChoice", "true");
		PlayerPrefs.Save();
		Debug.Log("login");
	}

	public void logout()
	{
		PlayGamesPlatform.Instance.SignOut();
		// Storing "false" turns off Start's automatic sign-in on later launches.
		PlayerPrefs.SetString("GPLoginChoice", "false");
		PlayerPrefs.Save();
		Debug.Log("logout");
	}

	public void showLeaderBoard()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI();
			return;
		}
		// On success this stores the choice and calls itself again. The user is now authenticated,
		// so the second call opens the UI. On failure nothing happens.
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("GPLoginChoice", "true");
				showLeaderBoard();
			}
		});
	}

	public void showAchievement()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.ShowAchievementsUI();
			return;
		}
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("GPLoginChoice", "true");
				showAchievement();
			}
		});
	}

	public void sendScore(int score, string leaderboardName)
	{
		// Reports through Unity's Social API, and the result is ignored.
		Social.ReportScore(score, leaderboardName, delegate(bool success)
		{
		});
	}

	private void Update()
	{
		if (currentScene.Equals("Classic"))
		{
			// These hold the current run's value and are overwritten each frame, not compared with
			// earlier runs.
			classicScore = Classic.Player.Instance.score;
		}
		if (currentScene.Equals("Timer"))
		{
			// Elapsed time is the initial time minus the remaining countdown. For example, an
			// initialTime of 60 and a countDownTime of 35 give 25 seconds, which passes the
			// 20-second check below.
			timerSeconds = Timer.ObstacleManager.Instance.initialTime - Timer.ObstacleManager.Instance.countDownTime;
		}
		if (currentScene.Equals("Evil"))
		{
			evilScore = Evil.Player.Instance.score;
		}
		if (currentScene.Equals("Expert"))
		{
			expertScore = Expert.Player.Instance.score;
		}
		// Each threshold is checked on its own. A classic score that jumps from 4 to 12 between
		// frames reports both the 5-point and the 10-point achievements in the same frame.
		if (classicScore >= 5 && !achClassic5)
		{
			// A progress of 100.0 marks the achievement as fully unlocked.
			Social.ReportProgress(GPGSIds.achievement_5_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic5 = true;
				}
			});
		}
		if (classicScore >= 10 && !achClassic10)
		{
			Social.ReportProgress(GPGSIds.achievement_10_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic10 = true;
				}
			});
		}
		if (classicScore >= 15 && !achClassic15)
		{
			Social.ReportProgress(GPGSIds.achievement_15_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic15 = true;
				}
			});
		}
		if (classicScore >= 25 && !achClassic25)
		{
			Social.ReportProgress(GPGSIds.achievement_25_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic25 = true;
				}
			});
		}
		if (classicScore >= 50 && !achClassic50)
		{
			Social.ReportProgress(GPGSIds.achievement_50_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic50 = true;
				}
			});
		}
		if (classicScore >= 75 && !achClassic75)
		{
			Social.ReportProgress(GPGSIds.achievement_75_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic75 = true;
				}
			});
		}
		if (classicScore >= 110 && !achClassic110)
		{
			Social.ReportProgress(GPGSIds.achievement_110_points_scored__classic, 100.0, delegate(bool success)
			{
				if (success)
				{
					achClassic110 = true;
				}
			});
		}
		if (timerSeconds >= 20f && !achTimer20)
		{
			Social.ReportProgress(GPGSIds.achievement_20_sec_survived__timer, 100.0, delegate(bool success)
			{
				if (success)
				{
					achTimer20 = true;
				}
			});
		}
		if (timerSeconds >= 30f && !achTimer30)
		{
			Social.ReportProgress(GPGSIds.achievement_30_sec_survived__timer, 100.0, delegate(bool success)
			{
				if (success)
				{
					achTimer30 = true;
				}
			});
		}
		if (timerSeconds >= 45f && !achTimer45)
		{
			Social.ReportProgress(GPGSIds.achievement_45_sec_survived__timer, 100.0, delegate(bool success)
			{
				if (success)
				{
					achTimer45 = true;
				}
			});
		}
		if (timerSeconds >= 59f && !achTimer60)
		{
			Social.ReportProgress(GPGSIds.achievement_60_sec_survived__timer, 100.0, delegate(bool success)
			{
				if (success)
				{
					achTimer60 = true;
				}
			});
		}
		// Scores from the "Evil" scene drive the achievements whose ids are marked hard.
		if (evilScore >= 15 && !achHard15)
		{
			Social.ReportProgress(GPGSIds.achievement_15_points_scored__hard, 100.0, delegate(bool success)
			{
				if (success)
				{
					achHard15 = true;
				}
			});
		}
		if (evilScore >= 25 && !achHard25)
		{
			Social.ReportProgress(GPGSIds.achievement_25_points_scored__hard, 100.0, delegate(bool success)
			{
				if (success)
				{
					achHard25 = true;
				}
			});
		}
		if (evilScore >= 35 && !achHard35)
		{
			Social.ReportProgress(GPGSIds.achievement_35_points_scored__hard, 100.0, delegate(bool success)
			{
				if (success)
				{
					achHard35 = true;
				}
			});
		}
		if (evilScore >= 50 && !achHard50)
		{
			Social.ReportProgress(GPGSIds.achievement_50_points_scored__hard, 100.0, delegate(bool success)
			{
				if (success)
				{
					achHard50 = true;
				}
			});
		}
		// Expert checks run even outside the Expert scene, using the last stored expertScore.
		if (expertScore >= 15 && !achExpert15)
		{
			Social.ReportProgress(GPGSIds.achievement_15_points_scored__expert, 100.0, delegate(bool success)
			{
				if (success)
				{
					achExpert15 = true;
				}
			});
		}
		if (expertScore >= 25 && !achExpert25)
		{
			Social.ReportProgress(GPGSIds.achievement_25_points_scored__expert, 100.0, delegate(bool success)
			{
				if (success)
				{
					achExpert25 = true;
				}
			});
		}
		if (expertScore >= 35 && !achExpert35)
		{
			Social.ReportProgress(GPGSIds.achievement_35_points_scored__expert, 100.0, delegate(bool success)
			{
				if (success)
				{
					achExpert35 = true;
				}
			});
		}
		if (expertScore >= 50 && !achExpert50)
		{
			Social.ReportProgress(GPGSIds.achievement_50_points_scored__expert, 100.0, delegate(bool success)
			{
				if (success)
				{
					achExpert50 = true;
				}
			});
		}
	}

	/// <summary>
	/// Uses the same sign-in-then-retry pattern as showLeaderBoard, but opens one specific
	/// leaderboard by its id.
	/// </summary>
	public void showLeaderBoard_classic()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_classic);
			return;
		}
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("GPLoginChoice", "true");
				showLeaderBoard_classic();
			}
		});
	}

	public void showLeaderBoard_timer()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_timer);
			return;
		}
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("GPLoginChoice", "true");
				showLeaderBoard_timer();
			}
		});
	}

	public void showLeaderBoard_hard()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_hard);
			return;
		}
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("GPLoginChoice", "true");
				showLeaderBoard_hard();
			}
		});
	}

	public void showLeaderBoard_expert()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_expert);
			return;
		}
		PlayGamesPlatform.Instance.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("GPLoginChoice", "true");
				showLeaderBoard_expert();
			}
		});
	}
}
