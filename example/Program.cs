// The start: does what Unity and the game's scene would do. It creates the objects, adds the game's
// components, sets their inspector values, plays a few seconds with keys held and buttons pressed,
// and prints what the game did; the services' stand-ins report through Debug.Log.
using System;
using UnityEngine;
using UnityEngine.UI;

// Set before any object is built, so any Awake, OnEnable or Start that reads them sees Android and
// MainScene.
Application.platform = RuntimePlatform.Android;
Application.loadedLevelName = "MainScene";
// Prefs are filled before the components exist; AchievedMedal[0] is the key AchievedMedal1, and an
// int key never set reads 0.
PlayerPrefs.SetString (MyGamePrefs.Tilt, "false");
PlayerPrefs.SetInt (MyGamePrefs.TotalStars, 60);
PlayerPrefs.SetInt (MyGamePrefs.AchievedMedal[0], 2);

new GameObject ("Services", typeof (gameConfigs), typeof (GameConfigs2015), typeof (NativePopUp), typeof (PlusButtonsAPIExample), typeof (AdsManager), typeof (AchievementUnlocker));
var manager = new GameObject ("GameManager").AddComponent<GameManager> ();
var ui = new GameObject ("UI").AddComponent<UI_Handler> ();
ui.Canvas_CntrlBtns = new GameObject ("ControlButtons", typeof (Canvas)).GetComponent<Canvas> ();

var plane = new GameObject ("Plane", typeof (Rigidbody));
plane.transform.position = new Vector3 (0, 1, 0);
var body = plane.GetComponent<Rigidbody> ();
// With drag 1, each physics step keeps 1 - 1/60 of the velocity, about 98.3%.
body.useGravity = false;
body.drag = 1;
body.constraints = RigidbodyConstraints.FreezeRotation;
// Fields set after AddComponent miss Awake and OnEnable, which ran inside it, but are in place for
// Start, which waits for the first Engine.Frame.
var flight = plane.AddComponent<FlightControllWithPhysicsNew> ();
flight.velocityToAdd = 40;
flight.turnSpeed = 1;
flight.maxTilt = 30;
flight.sensitivity = 0.1f;
var constraint = plane.AddComponent<ConstrianMotion> ();
constraint.xMotion = true;
constraint.yMotion = true;
manager.Is_startPlane = true;
manager._currentFlight = flight;

var badge = new GameObject ("Level1").AddComponent<AchMedalSet> ();
badge.LevelNo = 1;
badge.MedalShadow = new GameObject ("MedalShadow", typeof (Image)).GetComponent<Image> ();

var canvas = new GameObject ("Canvas", typeof (RectTransform));
((RectTransform) canvas.transform).rect = new Rect (0, 0, 1280, 800);
var panelObject = new GameObject ("Panel", typeof (RectTransform));
// Parented before MoveUIBaseCanvas is added, so its localPosition is relative to the canvas, which
// sits at the origin.
panelObject.transform.parent = canvas.transform;
((RectTransform) panelObject.transform).pivot = new Vector2 (0, 0.5f);
var panel = panelObject.AddComponent<MoveUIBaseCanvas> ();
panel.effect = MoveUIBaseCanvas.EffectType.left;
panel.time = 0.5f;
panel.directPlay = true;

new GameObject ("FBMainMenu", typeof (FBMainMenu));
var fbButton = new GameObject ("FBButton", typeof (TextMesh));
var button = fbButton.AddComponent<FBLoginButton> ();
button.LoginText = fbButton.GetComponent<TextMesh> ();
button.RefBtn = new GameObject[0];
button.ShouldBeActive = true;

var flyByEnd = new GameObject ("FlyByEnd");
flyByEnd.transform.position = new Vector3 (50, 10, 0);
var menuPlane = new GameObject ("MenuPlane").AddComponent<Menu_Plane> ();
menuPlane._target = flyByEnd;
menuPlane._time = 4;

var flame = new GameObject ("Flame", typeof (Light));
flame.GetComponent<Light> ().intensity = 2;
flame.AddComponent<CFX_LightFlicker> ();

// One frame: every Start runs here, then FixedUpdate, physics and Update, and Time.time becomes
// 1/60 s.
Engine.Frame ();
Console.WriteLine ($"Medal shadow shown: {badge.MedalShadow.gameObject.activeSelf}; Facebook button reads \"{button.LoginText.text}\"");
Console.WriteLine ($"Plane starts {GameManager._flightState}, {manager.distancefromEarth:0.#} above the ground");
Console.WriteLine ($"Panel starts at {panelObject.transform.localPosition}, menu plane at {menuPlane.transform.position}");
// Both axes stay held through every later Run, since nothing sets them back.
Input.SetAxis ("Vertical", -1);
Input.SetAxis ("Horizontal", 0.5f);
for (int second = 1; second <= 3; second++) {
	// Run (1) rounds 1 / (1/60) to 60 frames.
	Engine.Run (1);
	Console.WriteLine ($"{second} s: plane at {plane.transform.position}, heading {plane.transform.eulerAngles.y:0}, speed {manager.flightSpeed:0.#}, height {manager.distancefromEarth:0.#}");
	Console.WriteLine ($"     panel at {panelObject.transform.localPosition}, menu plane at {menuPlane.transform.position}, flame {flame.GetComponent<Light> ().intensity:0.##}");
}
// The key counts as down only during the next frame; Frame clears it at its end.
Input.PressKey (KeyCode.R);
Engine.Run (1);
Console.WriteLine ($"R pressed: panel at {panelObject.transform.localPosition}");

// Calls OnMouseDown on each MonoBehaviour of the object; TextMesh is a plain Component and is
// skipped, as is any behaviour without that method.
fbButton.SendMessage ("OnMouseDown");
// 0.6 s is 36 frames.
Engine.Run (0.6f);
Console.WriteLine ($"Facebook button clicked: it reads \"{button.LoginText.text}\"");

AdsManager.myScript.CheckAch ();
AdsManager.ShowAchievements ();
AdsManager.myScript.LevelCompAd (1);
// 3.4 s is 204 frames, and the 0.1 s below is 6 more.
Engine.Run (3.4f);
Console.WriteLine ("Level complete 3.4 s ago: no ad yet");
Engine.Run (0.1f);
