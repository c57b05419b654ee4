/*
 * Flies a plane through its rigidbody and shared game state. Each frame, Update records speed,
 * steers toward a target rotation built from the accelerator vector, and then reads fresh input
 * into that vector. Input comes from the keyboard axes when the Tilt preference is exactly false,
 * and from device acceleration otherwise; the button methods overwrite the same vector. Once the
 * flight state is dead, gravity and free rotation take over and input stops. Start picks an
 * airborne or grounded state from the height of the ground below.
 */
using UnityEngine;

public class FlightControllWithPhysicsNew : MonoBehaviour
{

	public static FlightControllWithPhysicsNew _instance;
	public float forwardForce = 1.0f;
	private Vector3 euler = Vector3.zero;
	public float speed;

	private Vector3 accelerator;
	public float velocityToAdd = 0f; //Velocity to add to the Plane
	public float distance;
	public bool accelometer;
	public float turnSpeed;
	public float maxTurnLean;
	public float maxTilt;
	public float sensitivity;
	public float flightSpeed;
	public void CheckControls()
	{
		if (Input.GetKeyDown(KeyCode.K))
		{
			accelometer = !accelometer;
		}
		// Any other stored value, including an unset key, selects tilt control.
		if (PlayerPrefs.GetString(MyGamePrefs.Tilt) == "false")
		{
			if (GameManager._manager.Is_startPlane && !UI_Handler._instance.Is_LevelComplete && !UI_Handler._instance.Is_levelFail)
			{
				// Thrust is applied as a local-z force on every frame, so its strength follows
				// velocityToAdd, which Movments and SpeedDown change.
				GetComponent<Rigidbody>().AddRelativeForce(0.00f, 0.00f, velocityToAdd);
				accelerator.x =Input.GetAxis ("Horizontal");
				accelerator.y =Input.GetAxis("Vertical"); 
				UI_Handler._instance.Canvas_CntrlBtns.gameObject.SetActive(true);
			}
		}
		else
		{
			if (GameManager._manager.Is_startPlane)
			{
				GetComponent<Rigidbody>().AddRelativeForce(0.00f, 0.00f, velocityToAdd);
				accelerator = Input.acceleration;
				// For example, an acceleration y of -0.4 becomes -0.4 + 0.5 - 0.05 = 0.05; x ends
				// up as 1.5 times the raw value.
				accelerator.y += 0.5f + Input.acceleration.y * 0.5f/4f;
				accelerator.x += 0.5f * Input.acceleration.x;
				UI_Handler._instance.Canvas_CntrlBtns.gameObject.SetActive(false);
			}
		}
	}


	public void FlightLeft()
	{
		// The step scales with frame time: at 60 fps it is about -0.33, which Steer multiplies by
		// turnSpeed.
		accelerator.x = -Time.deltaTime * 20f;
		accelerator.y = 0;
	}

	public void FlightRight()
	{
		accelerator.x = Time.deltaTime * 20f;
		accelerator.y = 0;
	}

	public void FlightUp()
	{
		accelerator.y = -Time.deltaTime * 20f;
	}

	public void FlightDown()
	{
		accelerator.y = Time.deltaTime * 20f;
	}

	public void NoTouchOnVertical(){
		if (accelerator.y != 0){
		}
	}

	public void NoTOuchOnHorizontal(){
		if (accelerator.x != 0){
		}
	}

	// Flight Fell Down
	public void Flight_FellDown()
	{
		Debug.Log("Fell Down");
		GetComponent<Rigidbody>().useGravity = true;
		// Raising y increases the target x rotation in Steer.
		accelerator.y += 50.0f * Time.deltaTime;
	}

	//Fail Cam Disabling
	void Fail_CamOff()
	{
		GameManager._manager.Fail_Cam.SetActive(false);
	}
	public float engineVal;
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	void Start()
	{
		// The value is halved to 40 off mobile, and Movments uses it for its thrust target.
		engineVal = 80;
		
		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, Vector3.down, out hit))
		{
			distance = hit.distance;
		}
		// If the ray hits nothing, distance keeps its earlier value, 0 by default, so the plane
		// starts on the ground.
		if (distance > 60)
		{
			GameManager._manager.startInAir = true;
			GameManager._flightState=FlightState.flying;
		}
		else
		{
			GameManager._flightState=FlightState.onGround; 
			GameManager._manager.startInAir = false;
		}
		StaticVariables.extraForce = 1.0f;
		euler = transform.eulerAngles;
		// forwardForce is copied from the manager's current flight 0.1 seconds after Start.
		Invoke("After", 0.1f);
		if(!StaticVariables.forMobile)
		{
			engineVal/=2;
		}
		accelometer = StaticVariables.Is_Tilt;
		Invoke("ForSound", 4f);
	}
	void ForSound()
	{
	}
	void After()
	{
		forwardForce = GameManager._manager._currentFlight.forwardForce;
	}
	void Update()
	{	
		flightSpeed=GetComponent<Rigidbody>().velocity.magnitude;
		GameManager._manager.flightSpeed=flightSpeed*2f;
		// Steer runs before the dead check, but it returns by itself while time is paused or the
		// plane has not started.
		Steer();

		StaticVariables.sliderVal = Mathf.Clamp(StaticVariables.sliderVal, 0.01f, 1.0f);
		if (GameManager._flightState == FlightState.dead)
		{
			if (!GetComponent<Rigidbody>().useGravity)
				GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().drag = 0.01f;
			// Clearing the constraints here makes the explosion push happen only on the first dead
			// frame.
			if (GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None)
			{
				GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
				GetComponent<Rigidbody>().AddExplosionForce(100.0f,transform.position,100.0f);
			}
			return;
		}

		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, Vector3.down, out hit))
		{
			distance = hit.distance;
		}
		GameManager._manager.distancefromEarth = distance;
		CheckControls();
	}

	private float rollVelocity;
	private float pitchVelocity;

	void Steer()
	{
						if (Time.timeScale == 0 || !GameManager._manager.Is_startPlane)
							return;
						euler.y += accelerator.x * turnSpeed;
						// Yaw accumulates without limit, while roll and pitch ease 10% per call
						// toward their targets; an x of 0.5 aims roll at -25 degrees.
						euler.z = Mathf.Lerp(euler.z, -accelerator.x * 50.0f, 0.1f);
						euler.x = Mathf.Lerp(euler.x, accelerator.y * maxTilt, 0.1f);
						
						Quaternion _target = Quaternion.Euler(euler);

		transform.rotation = Quaternion.Slerp(transform.rotation,_target,sensitivity);
	}
	void SteerForBtns()
	{
		if (Time.timeScale == 0 || !GameManager._manager.Is_startPlane)
			return;
		euler.y += accelerator.x * 0.2f;
		euler.z = Mathf.SmoothDampAngle (euler.z, -accelerator.x * 30, ref rollVelocity, 0.2f);
		euler.x = Mathf.SmoothDampAngle (euler.x, accelerator.y * maxTilt, ref pitchVelocity, 0.2f);
		
		Quaternion _target = Quaternion.Euler(euler);
		// Slerp clamps 20 to 1, so the rotation snaps straight to the target.
		transform.rotation = Quaternion.Slerp(transform.rotation, _target,20f);
	}
	public void  Movments(){
		// Each call moves a 5×deltaTime fraction toward engineVal/2 + 100×extraForce (140 with 80
		// and 1), then schedules a reset to 40 two seconds later.
		velocityToAdd=Mathf.Lerp(velocityToAdd,engineVal/2f+100f*StaticVariables.extraForce,(Time.deltaTime*5f));
		Invoke("SpeedDown",2f);
	}
	void SpeedDown(){
		velocityToAdd=40;
	}
}
