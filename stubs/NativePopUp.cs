// Stand-in for the phone's native rate and share dialogs: reports each dialog it is asked to show.
using UnityEngine;

public class NativePopUp : MonoBehaviour {
	public static NativePopUp myScript;

	void Awake () {
		myScript = this;
	}

	public void Show_Rate1 () => Debug.Log ("Popup: rate");
	public void Show_Share () => Debug.Log ("Popup: share");
}
