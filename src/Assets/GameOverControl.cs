/*
 * Shows the end-of-level panel picked from static GameConstants flags that are set before this
 * scene loads, logs a matching analytics event and requests an interstitial ad. Win, fail and
 * water are checked in that order, so only the first flag that is set gets handled, and it is then
 * cleared so it does not fire again on a later load. The button handlers reset shared counters,
 * may advance saved unlock progress, show the Loading panel, and load the Menu or GamePlay scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class GameOverControl : MonoBehaviour
{

	/// <summary>
	/// Start turns these panels on, and every navigation handler hides them before showing Loading.
	/// </summary>
	public GameObject levelComplete;
	public GameObject fail;

	public GameObject RateUs;
	public GameObject Loading;
	// Use this for initialization
	void Start()
	{
		if (GameConstants.Iswin)
		{
			// A missing "Rate" key reads as 0, so the prompt appears after every win until
			// YesrateUs stores 1. NorateUs only hides the prompt.
			if (PlayerPrefs.GetInt("Rate") == 0)
			{
				RateUs.SetActive(true);
			}

			print("Win");
			levelComplete.SetActive(true);



			Analytics.CustomEvent("Level Complete", new Dictionary<string, object>
			{
				{ "Level Complte & Mode # - ", GameConstants.currentModeNumber },
				{ "Level Complte & Level # - ", GameConstants.currentLevelNumber }
			});


			GameConstants.EnemyCount = 0;
			// Each win adds 100 to the saved coin total, so 250 becomes 350.
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
			// adid is set just before each ShowAdmobinterstitial call, with one value per path: 3
			// for a win, 1 and 2 for the fail cases, and 4 for both menu buttons.
			GameConstants.adid = 3;
			AdsManager.Instance.ShowAdmobinterstitial();
			GameConstants.Iswin = false;


		}
		else if (GameConstants.Isfail)
		{
			print("fail");
			fail.SetActive(true);


			Analytics.CustomEvent("Level Fail", new Dictionary<string, object>
			{
				{ "Level Fail & Mode # - ", GameConstants.currentModeNumber },
				{ "Level Fail & Level # - ", GameConstants.currentLevelNumber }
			});

			GameConstants.adid = 1;
			AdsManager.Instance.ShowAdmobinterstitial();
			GameConstants.Isfail = false;

		}
		else if (GameConstants.Iswater)
		{
			print("fail");
			fail.SetActive(true);


			Analytics.CustomEvent("Level Fail in Water", new Dictionary<string, object>
		{
			{ "Level Fail & Mode Name - ", GameConstants.currentModeNumber },
			{ "Level Fail & Level # - ", GameConstants.currentLevelNumber }
		});

			GameConstants.adid = 2;
			AdsManager.Instance.ShowAdmobinterstitial();
			GameConstants.Iswater = false;

		}


	}

	public void YesrateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.fishinggame");
		RateUs.SetActive(false);
		PlayerPrefs.SetInt("Rate", 1);

	}
	public void NorateUs()
	{
		RateUs.SetActive(false);

	}

	public void OnNext()
	{
		// OnNext, HomeButton and OnMenu set Time.timeScale back to 1 before leaving, but Restart
		// does not.
		Time.timeScale = 1;

		// Modes 1 to 5 each keep their own pair of keys, the current level and the unlocked count.
		// The unlocked count goes up by one only while it is below the level: 3 and 4 becomes 4,
		// while 4 and 4 stays the same. Any other Mode skips unlocking but still resets the shared
		// state below.
		if (PlayerPrefs.GetInt("Mode") == 1)
		{

			PlayerPrefs.SetInt("down", 0);
			PlayerPrefs.SetInt("Count", 0);

			if (PlayerPrefs.GetInt("unlocklevels") < PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels") + 1);
				PlayerPrefs.Save();
			}

		}
		else if (PlayerPrefs.GetInt("Mode") == 2)
		{

			PlayerPrefs.SetInt("down", 0);
			PlayerPrefs.SetInt("Count", 0);


			if (PlayerPrefs.GetInt("unlocklevelsStream") < PlayerPrefs.GetInt("LevelStream"))
			{
				PlayerPrefs.SetInt("unlocklevelsStream", PlayerPrefs.GetInt("unlocklevelsStream") + 1);
				PlayerPrefs.Save();
			}

		}
		else if (PlayerPrefs.GetInt("Mode") == 3)
		{

			PlayerPrefs.SetInt("down", 0);
			PlayerPrefs.SetInt("Count", 0);

			if (PlayerPrefs.GetInt("unlocklevelsBoat") < PlayerPrefs.GetInt("LevelBoat"))
			{
				PlayerPrefs.SetInt("unlocklevelsBoat", PlayerPrefs.GetInt("unlocklevelsBoat") + 1);
				PlayerPrefs.Save();
			}

		}
		else if (PlayerPrefs.GetInt("Mode") == 4)
		{
			PlayerPrefs.SetInt("down", 0);
			PlayerPrefs.SetInt("Count", 0);


			if (PlayerPrefs.GetInt("unlocklevelsSnow") < PlayerPrefs.GetInt("LevelSnow"))
			{
				PlayerPrefs.SetInt("unlocklevelsSnow", PlayerPrefs.GetInt("unlocklevelsSnow") + 1);
				PlayerPrefs.Save();
			}

		}
		else if (PlayerPrefs.GetInt("Mode") == 5)
		{
			PlayerPrefs.SetInt("down", 0);
			PlayerPrefs.SetInt("Count", 0);

			if (PlayerPrefs.GetInt("unlocklevelsForest") < PlayerPrefs.GetInt("LevelForest"))
			{
				PlayerPrefs.SetInt("unlocklevelsForest", PlayerPrefs.GetInt("unlocklevelsForest") + 1);
				PlayerPrefs.Save();
			}


		}

		GameConstants.IsControl = false;
		GameConstants.EnemyCount = 0;


		PlayerPrefs.SetString("Next", "true");
		fail.SetActive(false);
		levelComplete.SetActive(false);
		Loading.SetActive(true);
		Application.LoadLevel("Menu");


	}

	public void HomeButton()
	{
		Time.timeScale = 1;
		// Unlike OnMenu, HomeButton leaves unlock progress and EnemyCount unchanged.
		GameConstants.IsHome = true;
		PlayerPrefs.SetInt("Count", 0);
		PlayerPrefs.SetInt("down", 0);
		GameConstants.IsControl = false;
		fail.SetActive(false);
		levelComplete.SetActive(false);
		Loading.SetActive(true);
		GameConstants.adid = 4;
		AdsManager.Instance.ShowAdmobinterstitial();
		Application.LoadLevel("Menu");

	}

	public void OnMenu()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt("Count", 0);

		// OnMenu checks and advances only the mode-1 keys, whatever Mode is saved.
		if (PlayerPrefs.GetInt("unlocklevels") < PlayerPrefs.GetInt("Level"))
		{
			PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels") + 1);

			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels"));

		}


		PlayerPrefs.SetInt("down", 0);
		GameConstants.IsHome = true;

		GameConstants.IsControl = false;

		GameConstants.EnemyCount = 0;
		fail.SetActive(false);
		levelComplete.SetActive(false);
		Loading.SetActive(true);
		GameConstants.adid = 4;
		AdsManager.Instance.ShowAdmobinterstitial();
		Application.LoadLevel("Menu");

	}

	public void Restart()
	{


		GameConstants.EnemyCount = 0;
		GameConstants.IsControl = false;
		levelComplete.SetActive(false);

		fail.SetActive(false);
		PlayerPrefs.SetInt("Count", 0);
		// Restart is the only handler that zeroes "Call". It reloads GamePlay without requesting
		// an ad.
		PlayerPrefs.SetInt("Call", 0);
		fail.SetActive(false);
		levelComplete.SetActive(false);
		Loading.SetActive(true);

		Application.LoadLevel("GamePlay");

	}


}
