// Stand-in for the Unity engine (with its UI classes and the Android bridge): the members the
// scripts call, and the host's entries that a scene and a player would use (Engine.Frame, Engine.Run,
// Engine.Reset, Input.PressKey, Input.SetAxis, Input.acceleration, Application.platform, LoadLevel).
// Lifecycle messages, Invoke, coroutines and SendMessage are called by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>The host's side of the engine: runs frames and clears the scene.</summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new ();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new ();
		internal static readonly List<Coroutine> routines = new ();

		/// <summary>One frame: Start, FixedUpdate and physics, Update, due Invokes, coroutines.</summary>
		public static void Frame () {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			foreach (var b in Live ()) if (b.live && !b.started) { b.started = true; b.Call ("Start"); }
			// FixedUpdate and the physics step run exactly once a frame here; Unity runs them zero
			// or more times a frame on its own fixed step.
			foreach (var b in Live ()) if (b.live) b.Call ("FixedUpdate");
			foreach (var body in objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<Rigidbody> ()).ToList ()) body.Step ();
			foreach (var b in Live ()) if (b.live && b.started) b.Call ("Update");
			foreach (var call in invokes.Where (i => i.due <= Time.time).ToList ()) {
				invokes.Remove (call);
				if (call.owner) call.owner.Call (call.method);
			}
			foreach (var r in routines.ToList ())
				if (routines.Contains (r) && r.frame < Time.frameCount && r.until <= Time.time && !r.Step ()) routines.Remove (r);
			Input.pressed.Clear ();
		}

		public static void Run (float seconds) {
			// Frames last a fixed Time.deltaTime of 1/60 s, and seconds round to whole frames;
			// Unity measures each frame's time.
			for (int n = (int) Math.Round (seconds / Time.deltaTime); n > 0; n--) Frame ();
		}

		/// <summary>Destroys every object and clears time, input, prefs, the log and the services' state.</summary>
		public static void Reset () {
			foreach (var o in objects.ToList ()) Object.Destroy (o);
			invokes.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.pressed.Clear ();
			Input.axes.Clear ();
			Input.acceleration = Vector3.zero;
			Debug.log.Clear ();
			Time.time = 0;
			Time.frameCount = 0;
			Application.platform = RuntimePlatform.WindowsEditor;
			Application.loadedLevelName = "";
			Prime31.PlayGameServices.Reset ();
			FB.IsLoggedIn = false;
			GameConfigs2015.Reset ();
			gameConfigs.IsSubscribePopupOpened = false;
		}

		static List<MonoBehaviour> Live () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
	}

	public class Object {
		internal bool destroyed;
		public string name { get; set; }

		/// <summary>
		/// Only this conversion treats a destroyed object as gone; == is not overloaded here, so a
		/// destroyed object does not equal null as it does in Unity.
		/// </summary>
		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		public static void Destroy (Object o) {
			// Destruction is immediate here; Unity waits until the end of the frame.
			if (o) o.Destroyed ();
		}

		public static void DontDestroyOnLoad (Object o) => ((o as Component)?.gameObject ?? (GameObject) o).kept = true;

		internal virtual void Destroyed () => destroyed = true;
	}

	public class GameObject : Object {
		readonly List<Component> components = new ();
		bool active = true;
		internal bool kept;
		public Transform transform { get; private set; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name = "GameObject", params Type[] types) {
			this.name = name;
			Engine.objects.Add (this);
			AddComponent<Transform> ();
			foreach (var type in types) AddComponent (type);
		}

		public void SetActive (bool value) {
			active = value;
			foreach (var b in transform.GetComponentsInChildren<MonoBehaviour> ()) b.Refresh ();
		}

		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));

		public Component AddComponent (Type type) {
			var c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			(c as MonoBehaviour)?.Refresh ();
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		internal void Remove (Component c) => components.Remove (c);

		/// <summary>Calls the method on every behaviour of the object: how the host clicks or opens a context menu.</summary>
		public void SendMessage (string method, object value = null) {
			// A missing method is skipped silently; Unity's default SendMessage reports an error
			// when no behaviour receives it.
			foreach (var b in GetComponents<MonoBehaviour> ()) b.Call (method, value);
		}

		internal override void Destroyed () {
			foreach (var child in transform.children.ToList ()) Destroy (child.gameObject);
			foreach (var c in components.ToList ()) Destroy (c);
			base.Destroyed ();
			transform.parent = null;
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T[] GetComponentsInChildren<T> () => transform.Tree ().SelectMany (t => t.gameObject.GetComponents<T> ()).ToArray ();

		internal override void Destroyed () {
			if (this is MonoBehaviour b) {
				b.Disable ();
				if (b.awake) b.Call ("OnDestroy");
			}
			base.Destroyed ();
			gameObject.Remove (this);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, live, started;

		public void Invoke (string method, float seconds) => Engine.invokes.Add ((this, method, Time.time + seconds));

		public void StartCoroutine (string method) {
			var r = new Coroutine { owner = this, body = (IEnumerator) Call (method) };
			if (r.Step ()) Engine.routines.Add (r);
		}

		public static void print (object message) => Debug.Log (message);

		/// <summary>Awake and OnEnable once the object is active in the hierarchy, OnDisable once it is not.</summary>
		internal void Refresh () {
			if (!gameObject.activeInHierarchy) {
				Disable ();
			} else if (!live && !destroyed) {
				live = true;
				if (!awake) {
					awake = true;
					Call ("Awake");
				}
				Call ("OnEnable");
			}
		}

		internal void Disable () {
			if (!live) return;
			live = false;
			Engine.routines.RemoveAll (r => r.owner == this);
			Call ("OnDisable");
		}

		internal object Call (string method, object value = null) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var args = m?.GetParameters ().Length > 0 ? new[] { value } : null;
			return m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal float until;
		internal int frame;

		internal bool Step () {
			frame = Time.frameCount;
			if (!body.MoveNext ()) return false;
			until = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			// Parent rotation and scale are ignored: position is the parent's position plus
			// localPosition, and rotation is never combined with the parent's, unlike Unity.
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value);
		}

		public Transform root => parent == null ? this : parent.root;
		public Vector3 InverseTransformDirection (Vector3 direction) => Quaternion.Inverse (rotation) * direction;
		internal IEnumerable<Transform> Tree () => children.SelectMany (c => c.Tree ()).Prepend (this);
	}

	public class RectTransform : Transform {
		public Vector2 pivot = new (0.5f, 0.5f);
		public Rect rect;

		public Vector2 anchoredPosition {
			// Anchors and pivot are ignored; anchoredPosition is just localPosition's x and y.
			get => localPosition;
			set => localPosition = new Vector3 (value.x, value.y, localPosition.z);
		}
	}

	/// <summary>Moves by velocity, gravity and drag at each physics step; the ground at y = 0 stops it.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		public float drag;
		public float mass = 1;
		/// <summary>
		/// Stored only; Step never reads it.
		/// </summary>
		public RigidbodyConstraints constraints;

		public void AddRelativeForce (float x, float y, float z) => AddRelativeForce (new Vector3 (x, y, z));

		/// <summary>
		/// The force changes velocity at once, not at the next physics step as in Unity.
		/// </summary>
		public void AddRelativeForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity += transform.rotation * force * mode switch {
				ForceMode.Force => Time.deltaTime / mass,
				ForceMode.Acceleration => Time.deltaTime,
				ForceMode.Impulse => 1 / mass,
				_ => 1,
			};
		}

		public void AddExplosionForce (float force, Vector3 position, float radius) {
			var away = transform.position - position;
			if (away.magnitude < radius) velocity += away.normalized * force * (1 - away.magnitude / radius) * Time.deltaTime / mass;
		}

		internal void Step () {
			if (useGravity) velocity += Vector3.down * 9.81f * Time.deltaTime;
			velocity *= Mathf.Clamp (1 - drag * Time.deltaTime, 0, 1);
			var p = transform.position + velocity * Time.deltaTime;
			if (p.y < 0) {
				p.y = 0;
				velocity.y = 0;
			}
			transform.position = p;
		}
	}

	public struct RaycastHit {
		public float distance;
		public Vector3 point;
	}

	/// <summary>The world is flat ground at y = 0.</summary>
	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = default;
			if (direction.y >= 0 || origin.y < 0) return false;
			hit.distance = origin.y / -direction.normalized.y;
			hit.point = origin + direction.normalized * hit.distance;
			return true;
		}
	}

	/// <summary>Plays on awake and stays alive for its duration after each Play.</summary>
	public class ParticleSystem : Component {
		public float duration = 5;
		public bool enableEmission = true;
		float playedAt = Time.time;

		public bool IsAlive (bool withChildren = true) => Systems (withChildren).Any (p => Time.time < p.playedAt + p.duration);

		public void Play (bool withChildren = true) {
			foreach (var p in Systems (withChildren)) p.playedAt = Time.time;
		}

		ParticleSystem[] Systems (bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem> () : new[] { this };
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Canvas : Component { }

	public class Sprite : Object { }

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new ();

		public static int GetInt (string key) => prefs.GetValueOrDefault (key) is int i ? i : 0;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static string GetString (string key) => prefs.GetValueOrDefault (key) as string ?? "";
		public static void SetString (string key, string value) => prefs[key] = value;
		public static bool HasKey (string key) => prefs.ContainsKey (key);
		/// <summary>
		/// Prefs live in memory only and are lost when the process ends; Unity writes them to
		/// storage.
		/// </summary>
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> pressed = new ();
		internal static readonly Dictionary<string, float> axes = new ();
		/// <summary>The device's tilt; the host sets it.</summary>
		public static Vector3 acceleration;

		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);
		public static float GetAxis (string axis) => axes.GetValueOrDefault (axis);
		/// <summary>Host: the key goes down for the next frame.</summary>
		public static void PressKey (KeyCode key) => pressed.Add (key);
		/// <summary>Host: holds an axis ("Horizontal", "Vertical") at a value until it is set again.</summary>
		public static void SetAxis (string axis, float value) => axes[axis] = value;
	}

	public static class Time {
		public static float deltaTime = 1 / 60f;
		public static float time;
		/// <summary>
		/// Frame never reads timeScale, so 0 does not pause time or physics as in Unity.
		/// </summary>
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		/// <summary>
		/// C#'s % keeps the sign, so a negative t gives other results than Unity's PingPong, which
		/// wraps with Repeat.
		/// </summary>
		public static float PingPong (float t, float length) => length - Math.Abs (t % (2 * length) - length);

		/// <summary>A critically damped spring toward target, by the shorter way round.</summary>
		public static float SmoothDampAngle (float current, float target, ref float velocity, float smoothTime) {
			target = current + ((target - current) % 360 + 540) % 360 - 180;
			float omega = 2 / smoothTime, x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, step = (velocity + omega * change) * Time.deltaTime;
			velocity = (velocity - omega * step) * decay;
			// No overshoot check here; Unity's SmoothDamp clamps to the target when a step passes
			// it.
			return target + (change + step) * decay;
		}
	}

	public record struct Vector2 (float x, float y) {
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new (v.x, v.y);
	}

	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 zero => default;
		public static Vector3 one => new (1, 1, 1);
		public static Vector3 down => new (0, -1, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// Only an exact zero length gives zero; Unity returns zero below a length of 1e-5.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float k) => new (a.x * k, a.y * k, a.z * k);
		public static Vector3 operator / (Vector3 a, float k) => new (a.x / k, a.y / k, a.z / k);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	/// <summary>Euler angles in degrees, applied z, then x, then y, as Unity does.</summary>
	public record struct Quaternion (float x, float y, float z, float w) {
		public static Quaternion identity => new (0, 0, 0, 1);

		public static Quaternion Euler (float x, float y, float z) => Euler (new Vector3 (x, y, z));
		public static Quaternion Euler (Vector3 e) => Turn (new Vector3 (0, 1, 0), e.y) * Turn (new Vector3 (1, 0, 0), e.x) * Turn (new Vector3 (0, 0, 1), e.z);

		static Quaternion Turn (Vector3 axis, float degrees) {
			var half = degrees * MathF.PI / 360;
			var a = axis * MathF.Sin (half);
			return new (a.x, a.y, a.z, MathF.Cos (half));
		}

		public Vector3 eulerAngles => new (
			Degrees (MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Degrees (MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees (MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees (float radians) => (radians * 180 / MathF.PI + 360) % 360;

		public static Quaternion Inverse (Quaternion q) => new (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new (r.x, r.y, r.z);
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			float angle = MathF.Acos (Math.Min (dot * sign, 1)), wa = 1 - t, wb = t;
			if (angle > 0.01f) {
				wa = MathF.Sin (wa * angle) / MathF.Sin (angle);
				wb = MathF.Sin (wb * angle) / MathF.Sin (angle);
			}
			wb *= sign;
			var q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			var length = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new (q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public record struct Color (float r, float g, float b, float a);

	public record struct Rect (float x, float y, float width, float height);

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName = "";

		/// <summary>Host: a scene load destroys every object that DontDestroyOnLoad did not keep.</summary>
		public static void LoadLevel (string name) {
			foreach (var o in Engine.objects.ToList ())
				if (o && !o.transform.root.gameObject.kept) Object.Destroy (o);
			// All of this happens at once; Unity finishes a load in a later frame, and its
			// loadedLevelName can't be set.
			loadedLevelName = name;
		}
	}

	public static class Debug {
		/// <summary>Host: every message logged, to read what the game and the services did.</summary>
		public static readonly List<string> log = new ();

		public static void Log (object message) {
			log.Add ("" + message);
			Console.WriteLine (message);
		}
	}

	/// <summary>The Android bridge: reports each call it is asked to make.</summary>
	public class AndroidJavaClass : IDisposable {
		readonly string className;
		public AndroidJavaClass (string className) => this.className = className;
		public void CallStatic (string method, params object[] args) => Debug.Log ($"Android {className}.{method}({string.Join (", ", args)})");
		public void Dispose () { }
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute {
		/// <summary>
		/// The attribute does nothing here: AddComponent never adds the required component, as
		/// Unity does.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	public class ContextMenu : Attribute {
		public ContextMenu (string item) { }
	}

	public enum KeyCode { C, K, R }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }
	public enum RuntimePlatform { WindowsEditor, Android }
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Color color = new (1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Text : Component {
		public string text;
	}
}
