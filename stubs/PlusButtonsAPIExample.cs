// Stand-in for the native Google+ buttons: reports each show and hide.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour {
	public static PlusButtonsAPIExample mee;

	void Awake () {
		mee = this;
	}

	public void ShoweButtons () => Debug.Log ("Google+ buttons shown");
	public void HideButtons () => Debug.Log ("Google+ buttons hidden");
}
