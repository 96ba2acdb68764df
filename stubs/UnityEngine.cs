// Stand-in for the Unity engine (5.x API), which no registry serves: only the members that src/
// calls, each doing its plain work. No physics, rendering or scene loading; Engine plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public static implicit operator bool (Object o) => o != null;

		public static Object FindObjectOfType (Type type) {
			return Engine.Components ().FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Scene.Where (g => g.activeSelf && g.tag == tag).ToArray ();
		}

		/// <summary>
		/// Calls the named method on each script of this object, as the engine delivers OnTriggerEnter.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (script, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// Runs the named iterator up to its first wait; Engine.Frame resumes it when the wait is over.
		/// </summary>
		public void StartCoroutine (string methodName) {
			Engine.Resume ((IEnumerator)Engine.Call (this, methodName));
		}
	}

	/// <summary>
	/// Keeps its pose relative to its parent; the world pose is worked out from the parents'.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		N.Quaternion localRotation = N.Quaternion.Identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Setting it keeps the world pose, as the engine does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		N.Quaternion world => parentTransform == null ? localRotation : parentTransform.world * localRotation;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + Turn (localPosition, parentTransform.world); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return Quaternion.Of (world); }
			set { localRotation = parentTransform == null ? value.n : N.Quaternion.Inverse (parentTransform.world) * value.n; }
		}

		public Vector3 forward => Turn (new Vector3 (0, 0, 1), world);

		public Transform FindChild (string name) {
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			return InverseTransformDirection (point - position);
		}

		public Vector3 InverseTransformDirection (Vector3 direction) {
			return Turn (direction, N.Quaternion.Inverse (world));
		}

		public void Rotate (Vector3 eulers) {
			localRotation *= Quaternion.Euler (eulers.x, eulers.y, eulers.z).n;
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			N.Quaternion turn = N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.n), angle * Mathf.Deg2Rad);
			position = point + Turn (position - point, turn);
			rotation = Quaternion.Of (turn * world);
		}

		/// <summary>
		/// Turns forward towards the point, keeping up as near the world's up as it can.
		/// </summary>
		public void LookAt (Vector3 worldPosition) {
			N.Vector3 z = N.Vector3.Normalize ((worldPosition - position).n);
			N.Vector3 x = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, z));
			N.Vector3 y = N.Vector3.Cross (z, x);
			rotation = Quaternion.Of (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		static Vector3 Turn (Vector3 v, N.Quaternion q) => Vector3.Of (N.Vector3.Transform (v.n, q));
	}

	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public float magnitude => n.Length ();
		internal N.Vector3 n => new N.Vector3 (x, y, z);

		internal static Vector3 Of (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => Of (a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => Of (a.n - b.n);
		public static Vector3 operator - (Vector3 a) => Of (-a.n);
		public static Vector3 operator * (Vector3 a, float f) => Of (a.n * f);
		public static Vector3 operator * (float f, Vector3 a) => Of (a.n * f);
		public override string ToString () => $"({x}, {y}, {z})";
	}

	public record struct Quaternion (float x, float y, float z, float w) {
		internal N.Quaternion n => new N.Quaternion (x, y, z, w);

		internal static Quaternion Of (N.Quaternion q) => new Quaternion (q.X, q.Y, q.Z, q.W);

		/// <summary>
		/// Turns about z, then x, then y, as the engine does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Of (N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}
	}

	public static class Mathf {
		internal const float Deg2Rad = MathF.PI / 180;

		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	public record struct Color (float r, float g, float b, float a) {
		public static Color blue => new Color (0, 0, 1, 1);
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// Kept in memory; a missing key reads "" or 0.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) => values.GetValueOrDefault (key) is int value ? value : 0;
		public static string GetString (string key) => values.GetValueOrDefault (key) as string ?? "";

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}
	}

	/// <summary>
	/// Loads nothing and opens nothing: Engine records what was asked for.
	/// </summary>
	public static class Application {
		public static void LoadLevel (int index) {
			Engine.SceneAsked = index;
		}

		public static void OpenURL (string url) {
			Engine.UrlOpened = url;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key) => key == down;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);

		/// <summary>
		/// How far along the ray it enters the box, in the box's own axes; -1 for a miss or a ray
		/// that starts inside.
		/// </summary>
		internal float Entry (Vector3 origin, Vector3 direction) {
			N.Vector3 o = transform.InverseTransformPoint (origin).n, d = N.Vector3.Normalize (transform.InverseTransformDirection (direction).n);
			N.Vector3 a = (-size.n / 2 - o) / d, b = (size.n / 2 - o) / d, near = N.Vector3.Min (a, b), far = N.Vector3.Max (a, b);
			float enter = MathF.Max (near.X, MathF.Max (near.Y, near.Z)), exit = MathF.Min (far.X, MathF.Min (far.Y, far.Z));
			return enter >= 0 && enter <= exit ? enter : -1;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// Finds the nearest enabled box collider that the ray enters within the distance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = default;
			foreach (BoxCollider box in Engine.Components ().OfType<BoxCollider> ().Where (c => c.enabled)) {
				float distance = box.Entry (origin, direction);
				if (distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	/// <summary>
	/// Keeps its settings and destination; with no nav mesh here, it moves nothing.
	/// </summary>
	public class NavMeshAgent : Component {
		public Vector3 destination;
		public float speed, radius, height;
		public int avoidancePriority;
		public Vector3 desiredVelocity => Vector3.zero;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public static class RenderSettings {
		public static float ambientIntensity = 1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class Sprite : Object {
	}

	public class Rigidbody : Component {
	}

	public static class Debug {
		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 direction, Color color) {
		}
	}
}
