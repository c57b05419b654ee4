/*
 * Checks how AdsManager links to achievements, ads, leaderboards, Play Games sign-in, rate and
 * share prompts, the Android bridge and survival across scene loads. Services puts AdsManager and
 * its companion components on one object. Results are read from PlayGameServices statics,
 * PlayerPrefs or counts in Debug.log. Timed behaviour is tested by running Engine to just before a
 * delay and then just after it.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ServicesTests : SceneTest {
	[Theory]
	[InlineData (100, 9, "ACH_1_ID ACH_2_ID ACH_3_ID ACH_5_ID ACH_6_ID")]
	[InlineData (49, 3, "")]
	public void CheckAch_UnlocksEachMetThreshold (int stars, int levels, string expected) {
		PlayerPrefs.SetInt (MyGamePrefs.TotalStars, stars);
		PlayerPrefs.SetInt (MyGamePrefs.UnlockedLevels, levels);
		PlayerPrefs.SetString (MyGamePrefs._planeunlock[1], stars > 50 ? "true" : "false");
		Services ().CheckAch ();
		Assert.Equal (expected, string.Join (" ", PlayGameServices.unlocked.Order ()));
	}

	[Fact]
	public void Ads_ShowOnAndroidAfterTheirDelays () {
		Application.platform = RuntimePlatform.Android;
		var ads = Services ();
		ads.MenuAd (1);
		ads.IngameAd (2);
		ads.LevelCompAd (3);
		ads.LevelFailAd (4);
		// Menu and in-game ads show at once, while the level ads wait.
		Assert.Equal (2, Logged ("Ad: menu page, level 1") + Logged ("Ad: ingame page, level 2"));
		Engine.Run (2.95f);
		// "Ad: level" matches both levelfail and levelcomplete lines. The fail ad appears at about
		// 3 seconds and the complete ad half a second later, and both report level 4 from the last
		// call.
		Assert.Equal (0, Logged ("Ad: level"));
		Engine.Run (0.1f);
		Assert.Equal (1, Logged ("Ad: level"));
		Assert.Equal (1, Logged ("Ad: levelfail page, level 4"));
		Engine.Run (0.5f);
		Assert.Equal (1, Logged ("Ad: levelcomplete page, level 4"));
	}

	[Fact]
	public void Ads_NoneOffAndroid () {
		var ads = Services ();
		ads.MenuAd (1);
		ads.LevelCompAd (1);
		Engine.Run (4);
		Assert.Equal (0, Logged ("Ad:"));
	}

	[Fact]
	public void Leaderboard_KeepsTheBestScore () {
		var ads = Services ();
		ads.PushLeaderBoardScore (500);
		ads.Check_LB (300);
		// A later, lower score leaves 500 in place.
		Assert.Equal (500, PlayGameServices.bestScores[GSConfig.LeaderBoardID]);
	}

	[Fact]
	public void GPAuthenticate_SignsInAndOpensAchievements_GPAuthenticationOnlyOnFirstLaunch () {
		var ads = Services ();
		ads.Call_GPAuthenticate ();
		Assert.True (PlayGameServices.isSignedIn ());
		Assert.Equal (1, Logged ("achievements shown"));
		// The reset clears sign-in and the log before the first-launch part, which the next
		// sign-in check depends on.
		Engine.Reset ();
		ads = Services ();
		// While the PlayingForFirstTime key exists, GP_Authentication does not sign in. After
		// DeleteAll it signs in and shows nothing.
		PlayerPrefs.SetInt ("PlayingForFirstTime", 1);
		ads.GP_Authentication ();
		Assert.False (PlayGameServices.isSignedIn ());
		PlayerPrefs.DeleteAll ();
		ads.GP_Authentication ();
		Assert.True (PlayGameServices.isSignedIn ());
		Assert.Equal (0, Logged ("shown"));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void ShowAchievementsAndLeaderBoard_SignInFirstWhenSignedOut (bool signedIn) {
		Services ();
		if (signedIn) PlayGameServices.authenticate ();
		AdsManager.ShowAchievements ();
		AdsManager.ShowLeaderBoard ();
		Assert.Equal (1, Logged ("Play Games: sign-in"));
		Assert.Equal (1, Logged ("achievements shown"));
		Assert.Equal (1, Logged ("leaderboard"));
		// In both cases each screen shows once and sign-in is logged once, and the static
		// show-on-sign-in flags end up cleared.
		Assert.False (GameConfigs2015.ShowAchievementsOnSignIn || GameConfigs2015.ShowLeaderBoardsOnSignIn);
	}

	[Fact]
	public void GPlusButtons_ShowAndHide () {
		Services ();
		AdsManager.ShowGPlusBtn ();
		AdsManager.HideGPlusBtn ();
		Assert.Equal (new[] { "Google+ buttons shown", "Google+ buttons hidden" }, Debug.log);
	}

	[Theory]
	[InlineData ("MainScene", 2, 0, false, 1)]
	[InlineData ("MainScene", 2, 0, true, 0)]
	[InlineData ("SnowScene", 2, 0, false, 0)]
	[InlineData ("SnowScene", 0, 5, false, 1)]
	public void CheckRate_AfterTheDelayForARateLevelUnlessRated (string scene, int level, int snowLevel, bool rated, int prompts) {
		var ads = Services ();
		Application.loadedLevelName = scene;
		StaticVariables.selectedLevel = level;
		StaticVariables.selectedLevel_snow = snowLevel;
		if (rated) PlayerPrefs.SetString (MyGamePrefs.Is_Rated, "true");
		ads.CheckRate (1);
		Engine.Run (0.9f);
		Assert.Equal (0, Logged ("Popup: rate"));
		Engine.Run (0.2f);
		Assert.Equal (prompts, Logged ("Popup: rate"));
	}

	[Theory]
	[InlineData (5, 1)]
	[InlineData (10, 0)]
	[InlineData (6, 0)]
	public void CheckShare_OnceForShareLevelsThatAreNotRateLevels (int value, int shares) {
		Services ().CheckShare (value);
		Assert.Equal (shares, Logged ("Popup: share"));
	}

	[Fact]
	public void PromoAndToast_GoThroughTheAndroidBridge () {
		var ads = Services ();
		ads.ShowPromoPopup ("New planes");
		ads.ShowToast ("Saved");
		// The bridge call is matched by its exact logged text, including the title and callback
		// names.
		Assert.Equal (1, Logged ("webViewClass.showPromo(Wonder Plane, GameConfigs2015, PromoCallBack, New planes)"));
		Assert.Equal (1, Logged ("webViewClass.showToastMessage(Saved)"));
	}

	[Fact]
	public void KeptObjects_SurviveASceneLoad () {
		var ads = Services ();
		var kept = Add<DontDestroy> ();
		var plain = new GameObject ();
		Application.LoadLevel ("Menu");
		// Objects holding AdsManager or DontDestroy survive LoadLevel. The plain object is
		// destroyed, so it converts to false.
		Assert.True (ads && kept);
		Assert.False (plain);
	}
}
