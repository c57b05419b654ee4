using UnityEngine;

public class Menu_Plane : MonoBehaviour {

    public GameObject _target;
    public float _time;
    public float _delay;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Starts a looping linear iTween move toward _target's current position on every frame;
        // _target must be assigned.
        iTween.MoveTo(gameObject, iTween.Hash("position", _target.transform.position, "delay", _delay, "time", _time, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
}
