// Stand-in for the Facebook SDK (a sign-in service): no real account; it keeps the logged-in state
// and reports each log-in, log-out, share and invite.
using UnityEngine;

public static class FB {
	public static bool IsLoggedIn { get; internal set; }

	public static void LogIn () {
		Debug.Log ("Facebook: log in");
		IsLoggedIn = true;
	}

	public static void LogOut () {
		Debug.Log ("Facebook: log out");
		IsLoggedIn = false;
	}

	public static void ShareLink (string title) => Debug.Log ("Facebook: share " + title);
	public static void AppRequest (string message) => Debug.Log ("Facebook: invite " + message);
}
