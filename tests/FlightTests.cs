/*
 * Tests the physics flight controller together with GameManager and UI_Handler, which the
 * constructor creates for every test. Plane builds a gravity-free rigidbody with frozen rotation
 * at a given height. It writes the tilt preference before adding the controller, then runs one
 * frame so the controller starts and registers with the manager. The tests then set input, advance
 * time and check heading, state flags, speed and rigidbody settings.
 */
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest {
	readonly GameManager manager;
	readonly UI_Handler ui;

	public FlightTests () {
		manager = Add<GameManager> ();
		manager.Is_startPlane = true;
		ui = Add<UI_Handler> ();
		ui.Canvas_CntrlBtns = Add<Canvas> ();
		// The control canvas starts hidden so that keyboard mode can be seen turning it on.
		ui.Canvas_CntrlBtns.gameObject.SetActive (false);
	}

	FlightControllWithPhysicsNew Plane (float height = 10, string tilt = "false") {
		// This is written before the controller is added and the first frame runs.
		PlayerPrefs.SetString (MyGamePrefs.Tilt, tilt);
		var body = Add<Rigidbody> ();
		body.useGravity = false;
		body.constraints = RigidbodyConstraints.FreezeRotation;
		body.transform.position = new Vector3 (0, height, 0);
		var flight = manager._currentFlight = body.gameObject.AddComponent<FlightControllWithPhysicsNew> ();
		flight.turnSpeed = 1;
		flight.maxTilt = 30;
		flight.sensitivity = 1;
		flight.velocityToAdd = 40;
		Engine.Frame ();
		return flight;
	}

	/// <summary>
	/// Euler y lies in 0 to 360, so a small left turn reads just under 360.
	/// </summary>
	static float Heading (Component plane) => plane.transform.eulerAngles.y;

	[Theory]
	[InlineData (100, FlightState.flying)]
	[InlineData (10, FlightState.onGround)]
	public void Start_InTheAirAboveSixty (float height, FlightState state) {
		GameManager._flightState = FlightState.dead;
		Plane (height);
		Assert.Equal (state, GameManager._flightState);
		// Only heights above 60 start in the air: 100 gives flying and 10 gives onGround. Either
		// way the dead state set first is replaced.
		Assert.Equal (height > 60, manager.startInAir);
	}

	[Fact]
	public void Keys_TurnAndPush_HandSpeedAndHeightOn_StopWhenLevelComplete () {
		var plane = Plane ();
		Input.SetAxis ("Horizontal", 0.5f);
		Engine.Run (0.5f);
		// With axis 0.5 and turnSpeed 1, half a second gives a heading of 14.5 degrees.
		Assert.Equal (14.5, Heading (plane), 1);
		Assert.True (ui.Canvas_CntrlBtns.gameObject.activeSelf);
		Assert.Equal (10, manager.distancefromEarth, 2);
		Assert.InRange (manager.flightSpeed, 30, 40);
		ui.Is_LevelComplete = true;
		Engine.Frame ();
		var speed = plane.GetComponent<Rigidbody> ().velocity.magnitude;
		// Once the level is complete, the speed taken one frame later must stay the same for the
		// next half second.
		Engine.Run (0.5f);
		Assert.Equal (speed, plane.GetComponent<Rigidbody> ().velocity.magnitude);
	}

	[Fact]
	public void Tilt_SteersByTheDeviceAndHidesTheButtons () {
		var plane = Plane (tilt: "true");
		Input.acceleration = new Vector3 (0.4f, 0, 0);
		Engine.Run (0.5f);
		// A device tilt of 0.4 gives 17.4 degrees in half a second, and tilt mode keeps the
		// buttons hidden.
		Assert.Equal (17.4, Heading (plane), 1);
		Assert.False (ui.Canvas_CntrlBtns.gameObject.activeSelf);
	}

	[Fact]
	public void KeyK_TogglesTheAccelerometer () {
		StaticVariables.Is_Tilt = true;
		var plane = Plane ();
		Assert.True (plane.accelometer);
		Input.PressKey (KeyCode.K);
		Engine.Frame ();
		Assert.False (plane.accelometer);
	}

	[Fact]
	public void Buttons_TurnForOneFrame () {
		var plane = Plane ();
		plane.FlightLeft ();
		Engine.Run (0.5f);
		// A button press turns for one frame only, 20/60 of a degree to the left, so the heading
		// wraps to about 359.67.
		Assert.Equal (360 - 20 / 60f, Heading (plane), 2);
	}

	[Fact]
	public void Movments_BoostsThenSlowsToFortyAfterTwoSeconds () {
		StaticVariables.forMobile = false;
		var plane = Plane ();
		// Thirty calls raise the boost from 40 into the range 80 to 120. After 2.1 seconds it is
		// back at exactly 40.
		for (int i = 0; i < 30; i++) plane.Movments ();
		Assert.InRange (plane.velocityToAdd, 80, 120);
		Engine.Run (2.1f);
		Assert.Equal (40, plane.velocityToAdd);
	}

	[Fact]
	public void FellDown_TurnsGravityOn () {
		var plane = Plane ();
		plane.Flight_FellDown ();
		Assert.True (plane.GetComponent<Rigidbody> ().useGravity);
	}

	[Fact]
	public void Dead_TumblesFreelyAndStopsSteering () {
		var plane = Plane (30);
		GameManager._flightState = FlightState.dead;
		Input.SetAxis ("Horizontal", 1);
		Engine.Run (1);
		var body = plane.GetComponent<Rigidbody> ();
		// A dead plane loses its constraints, gets drag 0.01 and ignores steering, so the heading
		// stays 0. A drop from 30 to about 25 in one second matches free fall at 9.81, about 4.9.
		Assert.Equal (RigidbodyConstraints.None, body.constraints);
		Assert.Equal (0.01f, body.drag);
		Assert.Equal (0, Heading (plane));
		Assert.InRange (plane.transform.position.y, 24, 26);
	}

	[Theory]
	[InlineData (false, false, 0, 0, 3)]
	[InlineData (true, false, 1, 2, 3)]
	[InlineData (false, true, 1, 2, 3)]
	public void ConstrianMotion_RemovesLockedAxes_NotWhenDeadOrOff (bool dead, bool off, float x, float y, float z) {
		var motion = Add<ConstrianMotion> (typeof (Rigidbody));
		var body = motion.GetComponent<Rigidbody> ();
		body.useGravity = false;
		body.velocity = new Vector3 (1, 2, 3);
		motion.xMotion = motion.yMotion = true;
		GameManager._flightState = dead ? FlightState.dead : FlightState.flying;
		if (off) motion.OffAllMotions ();
		Engine.Frame ();
		Assert.Equal (new Vector3 (x, y, z), body.velocity);
	}
}
