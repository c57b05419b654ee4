using UnityEngine;

public enum FlightState { onGround, flying, dead }

public class GameManager : MonoBehaviour {
	public static GameManager _manager;
	public static FlightState _flightState;
	public bool Is_startPlane;
	public bool startInAir;
	public GameObject Fail_Cam;
	// The plane in play; its forwardForce is read by the plane 0.1 s after it starts.
	public FlightControllWithPhysicsNew _currentFlight;
	public float flightSpeed;
	public float distancefromEarth;

	void Awake () {
		_manager = this;
	}
}
