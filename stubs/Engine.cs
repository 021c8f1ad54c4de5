// Stand-in for the part of the Unity engine that runs a scene: the objects it holds, the order of
// the calls in a frame, and what the scripts hand to the host (a scene to load, a URL to open).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>
		/// The scene's objects, children included; a prefab is kept out until it is instantiated.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> dying = new List<GameObject> ();

		/// <summary>
		/// The scene that Application.LoadLevel asked for, for the host to load after the frame.
		/// </summary>
		public static string sceneToLoad;

		/// <summary>
		/// The URLs that Application.OpenURL handed over, for the host to open.
		/// </summary>
		public static readonly List<string> openedURLs = new List<string> ();

		/// <summary>
		/// Takes an object out of the scene: it is not run or found until Instantiate copies it.
		/// </summary>
		public static GameObject Prefab (GameObject gameObject) {
			objects.Remove (gameObject);
			return gameObject;
		}

		/// <summary>
		/// Empties the scene.
		/// </summary>
		public static void Clear () {
			objects.Clear ();
			dying.Clear ();
			sceneToLoad = null;
		}

		/// <summary>
		/// One frame: Awake for whatever is new, then Start, FixedUpdate, the physics step, Update,
		/// the invocations that fall due, OnGUI, and last the objects destroyed in the frame go.
		/// </summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = Time.fixedDeltaTime = Time.smoothDeltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = Live<MonoBehaviour> ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.awake && b.gameObject.activeInHierarchy)) {
				behaviour.awake = true;
				Call (behaviour, "Awake", null);
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started && Running (b))) {
				behaviour.started = true;
				Call (behaviour, "Start", null);
			}
			CallEach (behaviours, "FixedUpdate");
			Physics.Step (deltaTime);
			CallEach (behaviours, "Update");
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeInHierarchy)) {
				behaviour.RunInvocations ();
			}
			GUILayout.drawn.Clear ();
			CallEach (behaviours, "OnGUI");
			GUILayout.pressed = null;
			objects.RemoveAll (o => dying.Any (d => Within (o.transform, d.transform)));
			dying.Clear ();
		}

		static bool Running (MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void CallEach (List<MonoBehaviour> behaviours, string method) {
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.started && Running (b))) {
				Call (behaviour, method, null);
			}
		}

		static bool Within (Transform transform, Transform root) {
			return transform == root || (transform.parent != null && Within (transform.parent, root));
		}

		/// <summary>
		/// The components of the given type on the active objects.
		/// </summary>
		internal static List<T> Live<T> () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		/// <summary>
		/// Calls a method by name, public or private, when the component has it. As in the engine,
		/// a script's exception is logged and the frame goes on.
		/// </summary>
		internal static void Call (Component target, string method, object value) {
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) {
				return;
			}
			try {
				info.Invoke (target, info.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	public static class Time {
		public static float time, deltaTime, fixedDeltaTime, smoothDeltaTime;
	}

	public enum RuntimePlatform {
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android
	}

	public static class Application {
		/// <summary>
		/// What the host says it runs on: a desktop with keys.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.OSXPlayer;

		public static void LoadLevel (string name) { Engine.sceneToLoad = name; }

		public static void OpenURL (string url) { Engine.openedURLs.Add (url); }
	}

	/// <summary>
	/// The values that the host sets from a person's keys, tilt and mouse.
	/// </summary>
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<string> buttons = new HashSet<string> ();
		public static Vector3 acceleration, mousePosition;

		public static float GetAxis (string axisName) {
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}

		public static bool GetButton (string buttonName) { return buttons.Contains (buttonName); }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }

		/// <summary>
		/// Draws only in the editor's scene view, so nothing here.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}
