/*
 * Routes ad, rating, sharing and Play Game Services requests from the game screens. The ad methods
 * act only on Android and pass a page constant and the current level to
 * gameConfigs.mee.runActions. Completion and failure ads go through Invoke, so LevelCount holds
 * the level until the delayed call reads it. The sign-in helpers record in GameConfigs2015 whether
 * achievements or leaderboards were asked for before authentication starts. The object survives
 * scene loads and is reached through myScript.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	/// <summary>
	/// This is the last level passed to an ad method. LC_WITH_DELAY and LF_WITH_DELAY read it when
	/// their Invoke fires, so a newer call made before then replaces the level they use.
	/// </summary>
	int LevelCount;
	public static AdsManager myScript;
	// Use this for initialization
	void Awake () {
		myScript = this;

		DontDestroyOnLoad (this.gameObject);
	}

	void Start () {

	}

    // Update is called once per frame
    void Update () {

	}
	public void MenuAd (int CurrentLevel) {
		if (Application.platform == RuntimePlatform.Android) {
			LevelCount = CurrentLevel;
			// The ad request is skipped whenever gameConfigs.mee tests false.
			if (gameConfigs.mee) {
				gameConfigs.mee.runActions (gameConfigs.MENU_page, CurrentLevel);
			}
		}
	}
	
	public void IngameAd (int CurrentLevel) {
		if (Application.platform == RuntimePlatform.Android) {
			LevelCount = CurrentLevel;
			if (gameConfigs.mee) {
				gameConfigs.mee.runActions (gameConfigs.INGAME_page, CurrentLevel);
			}
		}
	}

	public void LevelCompAd (int CurrentLevel) {
		if (Application.platform == RuntimePlatform.Android) {
			LevelCount = CurrentLevel;
			// The wait is LcAdDelay plus 1.5 s, so with an LcAdDelay of 2 the request runs 3.5 s
			// later. Invoke finds LC_WITH_DELAY by its name string, so renaming that method stops
			// this call.
			Invoke ("LC_WITH_DELAY", gameConfigs.LcAdDelay + 1.5f);
		}
	}

	public void LevelFailAd (int CurrentLevel) {
		if (Application.platform == RuntimePlatform.Android) {
			LevelCount = CurrentLevel;
			// The fail ad waits LcAdDelay plus 1 s, which is half a second less than the
			// completion ad.
			Invoke ("LF_WITH_DELAY", gameConfigs.LcAdDelay + 1f);
		}
	}
	public void LC_WITH_DELAY () {
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, LevelCount);
		}
	}
	
	public void LF_WITH_DELAY () {
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, LevelCount);
		}
	}

	public void PushLeaderBoardScore (long score) {
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, score, string.Empty);
	}

	public void Call_GPAuthenticate () {
		if (Prime31.PlayGameServices.isSignedIn()) {
			GameConfigs2015.ShowAchievementsOnSignIn = false;
		} else {
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}
	
	public void GP_Authentication () {
		// The PlayingForFirstTime key is stored after the first authenticate call, so every later
		// call on the same device skips authentication.
		if (!PlayerPrefs.HasKey ("PlayingForFirstTime")) {
			Prime31.PlayGameServices.authenticate();
			PlayerPrefs.SetInt ("PlayingForFirstTime", 1);
		}
	}
	
	/// <summary>
	/// These static helpers need no instance. When the player is not signed in, they set the
	/// pending flag and start authentication instead of opening the view.
	/// </summary>
	public static void ShowAchievements()
	{
		if (Prime31.PlayGameServices.isSignedIn()) {
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements();
		} else {
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}
	
	public static void ShowLeaderBoard()
	{
		if (Prime31.PlayGameServices.isSignedIn()) {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
		} else { 
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}

	public static void ShowGPlusBtn () {
		PlusButtonsAPIExample.mee.ShoweButtons();
	}

	public static void HideGPlusBtn () {
		PlusButtonsAPIExample.mee.HideButtons();
	}

	public void InAppPacks_Succes (int RubieCount) {
	}

	public void CheckAch () {
		AchievementUnlocker.myScript.CheckAch_Unlock ();
	}

	public void Check_LB (int Value) {
		Prime31.PlayGameServices.submitScore (GSConfig.LeaderBoardID, Value, string.Empty);
		print ("Score Push Here");
	}

	/// <summary>
	/// Nothing happens once Is_Rated is "true". Each RateLevels_ex entry equal to the selected
	/// level plus one schedules CallRateAfterDelay, using selectedLevel in MainScene and
	/// selectedLevel_snow elsewhere. For example, selectedLevel 4 matches an entry of 5, and
	/// duplicate entries schedule the call more than once.
	/// </summary>
	public void CheckRate (float Delay) {

		if (PlayerPrefs.GetString (MyGamePrefs.Is_Rated) == "true") {
			return;
		} else {
			for (int i = 0; i < GameConfigs2015.RateLevels_ex.Count; i++) {
				if (Application.loadedLevelName == "MainScene") {
					if (GameConfigs2015.RateLevels_ex[i] == (StaticVariables.selectedLevel + 1)) {
						Invoke ("CallRateAfterDelay", Delay);
					}
				} else {
					if (GameConfigs2015.RateLevels_ex[i] == (StaticVariables.selectedLevel_snow + 1)) {
						Invoke ("CallRateAfterDelay", Delay);
					}
				}
			}
		}
	}

	void CallRateAfterDelay() {
		// This tests only whether the key exists, so any stored Is_Rated value blocks the popup,
		// not just "true".
		if (!PlayerPrefs.HasKey (MyGamePrefs.Is_Rated)) {
			NativePopUp.myScript.Show_Rate1 ();
		}
	}

	public void CheckShare (int Value) {
		// Show_Share runs once, for Value 5, 10, 15 or 19, when Value is not in RateLevels_ex.
		if (!GameConfigs2015.RateLevels_ex.Contains (Value)) {
			switch (Value) {
			case 5:
				NativePopUp.myScript.Show_Share ();
				break;
			case 10:
				NativePopUp.myScript.Show_Share ();
				break;
			case 15:
				NativePopUp.myScript.Show_Share ();
				break;
			case 19:
				NativePopUp.myScript.Show_Share ();
				break;
			}
		}
	}
	
	public void ShowPromoPopup(string Description)
	{
		Debug.Log("Showing Rate popup");
		// This calls a static Java method through Android's Java bridge, passing the title, the
		// names GameConfigs2015 and PromoCallBack, and Description as strings. The using block
		// disposes the class handle afterwards.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
			jc.CallStatic("showPromo","Wonder Plane","GameConfigs2015","PromoCallBack",Description); 
		}
	}
	
	public void ShowToast(string message)
	{
		Debug.Log("Showing Rate popup");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
			jc.CallStatic("showToastMessage",message); 
		}
	}
}
