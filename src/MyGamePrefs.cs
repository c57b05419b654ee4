using System.Linq;

/// <summary>
/// The PlayerPrefs key names.
/// </summary>
public class MyGamePrefs {
	public const string TotalStars = "TotalStars";
	public const string UnlockedLevels = "UnlockedLevels";
	public const string Is_Rated = "Is_Rated";
	public const string Tilt = "Tilt";
	// One key a level (20 levels) and one a plane (5 planes).
	public static string[] AchievedMedal = Enumerable.Range (1, 20).Select (i => "AchievedMedal" + i).ToArray ();
	public static string[] _planeunlock = Enumerable.Range (1, 5).Select (i => "PlaneUnlock" + i).ToArray ();
}
