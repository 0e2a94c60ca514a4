// Plain stand-in for the Unity engine: only what the scripts, the example and the tests call,
// with a small player loop (SceneManager) in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;
		internal static HashSet<Object> kept = new HashSet<Object> ();

		public static void DontDestroyOnLoad (Object target) {
			kept.Add (target);
		}
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 localScale = Vector3.one;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		readonly Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double> ();

		/// <summary>
		/// Runs the routine to its first yield. A WaitForSeconds waits game time, anything else a frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			routines.Remove (routine);
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines [routine] = SceneManager.time + (wait != null ? wait.seconds : Time.deltaTime / 2);
			}
		}

		internal void Resume () {
			foreach (IEnumerator routine in routines.Where (r => r.Value <= SceneManager.time).Select (r => r.Key).ToList ())
				StartCoroutine (routine);
		}

		internal void Call (string method) {
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke (this, null);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public class Sprite : Object {
	}

	public class Camera : Behaviour {
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// There is no sound device here: a played clip prints its name.
	/// </summary>
	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("PlayOneShot " + clip.name);
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>
		/// Reads Resources/path.txt beside the build output.
		/// </summary>
		public static T Load<T> (string path) where T : Object {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			// Unlike Unity's Resources.Load, which gives null for a missing asset, this stub
			// throws from File.ReadAllText when the file is absent. It also gives null for any T
			// that a TextAsset cannot be cast to.
			return new TextAsset { name = path, text = File.ReadAllText (file) } as T;
		}
	}

	/// <summary>
	/// Kept in a plain file in the working folder, so that values outlast a run.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () {
			Dictionary<string, string> prefs = new Dictionary<string, string> ();
			if (File.Exists (file))
				foreach (string line in File.ReadAllLines (file)) {
					string[] pair = line.Split ('\t', 2);
					prefs [pair [0]] = pair [1];
				}
			return prefs;
		}

		static void Write (string key, string value) {
			Dictionary<string, string> prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey (string key) {
			return Read ().ContainsKey (key);
		}

		public static int GetInt (string key) {
			int value;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static string GetString (string key) {
			string value;
			return Read ().TryGetValue (key, out value) ? value : "";
		}

		public static void SetInt (string key, int value) {
			Write (key, value.ToString ());
		}

		public static void SetString (string key, string value) {
			Write (key, value);
		}
	}

	public static class Application {
		/// <summary>
		/// Always 0 in this stub, whereas Unity gives the index of the scene that is loaded.
		/// </summary>
		public static int loadedLevel { get { return 0; } }

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			SceneManager.quit = true;
		}

		/// <summary>
		/// The level argument is ignored here, and the one scene builder runs again.
		/// </summary>
		public static void LoadLevel (int level) {
			SceneManager.LoadScene ();
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// A real HTTP GET, done when constructed. error is null on success.
	/// </summary>
	public class WWW {
		public string error;

		/// <summary>
		/// Unity's WWW downloads in the background, but this stub blocks in the constructor until
		/// the request completes or fails.
		/// </summary>
		public WWW (string url) {
			try {
				using (HttpClient client = new HttpClient ()) {
					HttpResponseMessage response = client.GetAsync (url).Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// The player loop. The host hands it the scene builder; a frame is 1/60 s of game time.
	/// </summary>
	public static class SceneManager {
		public static Action sceneBuilder;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static double time;

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad goes, and the scene is built again.
		/// </summary>
		public static void LoadScene () {
			// This rebuilds the scene at once, inside the calling method, whereas Unity's
			// SceneManager.LoadScene finishes loading on the next frame.
			objects.RemoveAll (o => !Object.kept.Contains (o));
			sceneBuilder ();
		}

		/// <summary>
		/// Each frame: Awake, then Start once, then Update, then the coroutines of active objects.
		/// </summary>
		public static void Run (float seconds) {
			for (int frame = 0; frame < seconds * 60 && !quit; frame++) {
				time += Time.deltaTime;
				foreach (MonoBehaviour behaviour in Active ().Where (b => !b.awoken)) {
					behaviour.awoken = true;
					behaviour.Call ("Awake");
				}
				foreach (MonoBehaviour behaviour in Active ().Where (b => !b.started)) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
				foreach (MonoBehaviour behaviour in Active ().Where (b => b.started))
					behaviour.Call ("Update");
				foreach (MonoBehaviour behaviour in Active ())
					behaviour.Resume ();
			}
		}

		static List<MonoBehaviour> Active () {
			// Only activeSelf is checked, and Behaviour.enabled is ignored. So a disabled
			// behaviour still gets Awake, Start, Update and its coroutines here, unlike in Unity.
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}
	}
}
