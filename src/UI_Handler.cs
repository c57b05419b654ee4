/*
 * Awake stores each new instance in _instance, so it names the latest one.
 */
using UnityEngine;

public class UI_Handler : MonoBehaviour {
	public static UI_Handler _instance;
	public bool Is_LevelComplete;
	public bool Is_levelFail;
	public Canvas Canvas_CntrlBtns;

	void Awake () {
		_instance = this;
	}
}
