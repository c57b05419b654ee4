using UnityEngine;

/// <summary>
/// Logs in or out through FB when a button raises FBLoginButton.LoginEvent, then tells the buttons
/// the new state through LoggedInEvent.
/// </summary>
public class FBMainMenu : MonoBehaviour {
	public static FBMainMenu Instance;
	public static bool IsFBPopupOpened, IsShareOnLoggedIn, OpenPopupOnLoggedIn, ShouldShowScores;
	public delegate void LoggedIn (bool isLoggedIn);
	public static event LoggedIn LoggedInEvent;

	void Awake () {
		Instance = this;
	}

	void OnEnable () {
		FBLoginButton.LoginEvent += LoginEventHandler;
	}

	void OnDisable () {
		FBLoginButton.LoginEvent -= LoginEventHandler;
	}

	void LoginEventHandler () {
		if (FB.IsLoggedIn) {
			FB.LogOut ();
		} else {
			FB.LogIn ();
		}
		if (LoggedInEvent != null)
			LoggedInEvent (FB.IsLoggedIn);
		// A share asked for while logged out is done once logged in.
		if (FB.IsLoggedIn && IsShareOnLoggedIn) {
			IsShareOnLoggedIn = false;
			ShareLevelComplete ();
		}
	}

	public void ShareLevelComplete () {
		FB.ShareLink ("Level complete");
	}

	public void InviteShare () {
		FB.AppRequest ("Come and fly with me");
	}
}
