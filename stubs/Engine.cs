// Stand-in for the engine's own part, which the example and the tests use to play it: the scene's
// objects, the frames, a key press, and what the scripts asked the engine for.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> Scene = new List<GameObject> ();
		static readonly List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>> ();
		static float now;
		/// <summary>
		/// The scene index last asked for by Application.LoadLevel, -1 for none.
		/// </summary>
		public static int SceneAsked = -1;
		public static string UrlOpened;

		/// <summary>
		/// Empties the scene, as loading another one would; PlayerPrefs and static fields stay.
		/// </summary>
		public static void NewScene () {
			Scene.Clear ();
			waiting.Clear ();
		}

		/// <summary>
		/// Puts all the stand-in's state back as at launch.
		/// </summary>
		public static void Reset () {
			NewScene ();
			PlayerPrefs.values.Clear ();
			AdsManager.Instance.Asked.Clear ();
			now = Time.deltaTime = 0;
			Time.timeScale = RenderSettings.ambientIntensity = 1;
			Screen.sleepTimeout = 0;
			Input.down = KeyCode.None;
			SceneAsked = -1;
			UrlOpened = null;
		}

		/// <summary>
		/// Input.GetKeyDown sees the key during the next frame.
		/// </summary>
		public static void Press (KeyCode key) {
			Input.down = key;
		}

		/// <summary>
		/// Plays one frame: Start once on each active script, FixedUpdate while time runs, Update,
		/// then the coroutines whose wait is over. Time moves on by the scaled delta; a quarter second
		/// by default, exact in binary so that waits end on time.
		/// </summary>
		public static void Frame (float seconds = 0.25f) {
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour script in Scripts ()) {
					Call (script, "FixedUpdate");
				}
			}
			foreach (MonoBehaviour script in Scripts ()) {
				Call (script, "Update");
			}
			foreach (KeyValuePair<IEnumerator, float> due in waiting.Where (w => w.Value <= now).ToList ()) {
				waiting.Remove (due);
				Resume (due.Key);
			}
			Input.down = KeyCode.None;
		}

		internal static IEnumerable<Component> Components () {
			return Scene.Where (g => g.activeSelf).SelectMany (g => g.components).ToList ();
		}

		static List<MonoBehaviour> Scripts () {
			return Components ().OfType<MonoBehaviour> ().ToList ();
		}

		/// <summary>
		/// Calls the script's own method of that name, if it has one, as the engine does by name.
		/// </summary>
		internal static object Call (MonoBehaviour script, string method, params object[] args) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				waiting.Add (new KeyValuePair<IEnumerator, float> (routine, now + ((WaitForSeconds)routine.Current).seconds));
			}
		}
	}
}
