// Stand-in for the maker's ads and game-config SDK: gameConfigs reports the ad that each page would
// show; GameConfigs2015 holds the config server's values and opens what a flag asks for on sign-in.
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	public const string MENU_page = "menu", INGAME_page = "ingame", LEVELCOMPLETE_page = "levelcomplete", LEVELFAIL_page = "levelfail";
	public static float LcAdDelay = 2;
	public static bool IsSubscribePopupOpened;

	void Awake () {
		mee = this;
	}

	public void runActions (string page, int level) => Debug.Log ("Ad: " + page + " page, level " + level);
}

public class GameConfigs2015 : MonoBehaviour {
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;
	/// <summary>The levels after which to ask for a rating, as the config server sends them.</summary>
	public static List<int> RateLevels_ex = new () { 3, 6, 10 };

	void OnEnable () => Prime31.PlayGameServices.signedInEvent += OnSignedIn;
	void OnDisable () => Prime31.PlayGameServices.signedInEvent -= OnSignedIn;

	void OnSignedIn () {
		if (ShowAchievementsOnSignIn) {
			ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements ();
		}
		if (ShowLeaderBoardsOnSignIn) {
			ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboards ();
		}
	}

	internal static void Reset () {
		ShowAchievementsOnSignIn = ShowLeaderBoardsOnSignIn = false;
		RateLevels_ex = new () { 3, 6, 10 };
	}
}
