// Stand-in for the Google Play Games plug-in (a sign-in service): no real account. It keeps the
// signed-in state, the unlocked achievements and the best score of each board, and reports each call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	public static class PlayGameServices {
		static bool signedIn;
		/// <summary>The achievements unlocked so far.</summary>
		public static readonly HashSet<string> unlocked = new ();
		/// <summary>The best score submitted to each leaderboard.</summary>
		public static readonly Dictionary<string, long> bestScores = new ();
		/// <summary>Raised once sign-in completes.</summary>
		public static event Action signedInEvent;

		public static void authenticate () {
			Debug.Log ("Play Games: sign-in");
			signedIn = true;
			signedInEvent?.Invoke ();
		}

		public static bool isSignedIn () => signedIn;

		public static void unlockAchievement (string id, bool showsCompletionNotification) {
			Debug.Log ("Play Games: unlock " + id);
			unlocked.Add (id);
		}

		public static void submitScore (string leaderboardId, long score, string tag) {
			Debug.Log ("Play Games: score " + score + " to " + leaderboardId);
			bestScores[leaderboardId] = Math.Max (score, bestScores.GetValueOrDefault (leaderboardId, long.MinValue));
		}

		public static void showAchievements () => Debug.Log ("Play Games: achievements shown");
		public static void showLeaderboard (string leaderboardId) => Debug.Log ("Play Games: leaderboard " + leaderboardId + " shown");
		public static void showLeaderboards () => Debug.Log ("Play Games: leaderboards shown");

		internal static void Reset () {
			signedIn = false;
			unlocked.Clear ();
			bestScores.Clear ();
		}
	}
}
