using UnityEngine;

public class AchievementUnlocker : MonoBehaviour {
	public static AchievementUnlocker myScript;

	void Awake () {
		myScript = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Thresholds are cumulative, so 100 stars unlocks both star goals. Every call re-sends every
	/// unlock whose condition is still met.
	/// </summary>
	public void CheckAch_Unlock () {
		//For First Level
		if (PlayerPrefs.GetInt(MyGamePrefs.TotalStars) >= 50) {
			Prime31.PlayGameServices.unlockAchievement (GSConfig.ACH_1, true);
		}
		
		//For Second Level
		if (PlayerPrefs.GetInt (MyGamePrefs.TotalStars) >= 100) {
			Prime31.PlayGameServices.unlockAchievement (GSConfig.ACH_2, true);
		}
		
		//For Super Plane
		if (PlayerPrefs.GetString(MyGamePrefs._planeunlock[1]) == "true") {
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_3, true);
		}

		//For Monster Plane
		if (PlayerPrefs.GetString(MyGamePrefs._planeunlock[4]) == "true") {
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_4, true);
		}

		//For New Environment
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedLevels) >= 4) {
			Prime31.PlayGameServices.unlockAchievement (GSConfig.ACH_5, true);
		}

		//For Snow Environment
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedLevels) >= 9) {
			Prime31.PlayGameServices.unlockAchievement (GSConfig.ACH_6, true);
		}

		//For Beach Environment
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedLevels) >= 14) {
			Prime31.PlayGameServices.unlockAchievement (GSConfig.ACH_7, true);
		}

		//For Sand Environment
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedLevels) >= 19) {
			Prime31.PlayGameServices.unlockAchievement (GSConfig.ACH_8, true);
		}
	}
}
