/*
 * Shows a level button's medal state: Start loads the stored medal count for LevelNo, and
 * CheckMedal turns the shadow image on only for counts 1 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchMedalSet : MonoBehaviour {

	public static AchMedalSet _instance;
	public int LevelNo;
	[HideInInspector]
	public int MedalCount;

	public Sprite Medal;
	public Image Lev_Icon;
	public Image MedalShadow;
	public Text Text_LevNum;
	public Sprite[] MedalSprites;
	public Image Lock_Image;

	void Awake () {

		_instance = this;

	}

	// Use this for initialization
	void Start () {
		// LevelNo is 1-based, so LevelNo 3 reads key index 2, and LevelNo must be at least 1. A
		// missing key reads as 0, and the next lines only store that 0.
		MedalCount = PlayerPrefs.GetInt (MyGamePrefs.AchievedMedal [LevelNo - 1]);
		if (!PlayerPrefs.HasKey (MyGamePrefs.AchievedMedal [LevelNo - 1])) {
			PlayerPrefs.SetInt (MyGamePrefs.AchievedMedal [LevelNo - 1], 0);
		}
		 
		CheckMedal ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SetLevelOverAllnumber (int num) {
		Menu_Handler.selectedOverAllNum = num;
	}

	/// <summary>
	/// Any count outside 1 to 3, including 0 or a negative value, hides the shadow.
	/// </summary>
	public void CheckMedal () {
		switch (MedalCount) {
		case 1:
			MedalShadow.gameObject.SetActive(true);
			break;
		case 2:
			MedalShadow.gameObject.SetActive(true);
			break;
		case 3:
			MedalShadow.gameObject.SetActive(true);
			break;
		default:
			print ("None");
			MedalShadow.gameObject.SetActive(false);
			break;
		}
	}
}
