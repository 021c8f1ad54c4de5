using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test with its own empty PlayerPrefs file and the host's input at rest, and drives
/// the host's scenes as a person would.
/// </summary>
public abstract class SceneTest : IDisposable {

	protected SceneTest () {
		PlayerPrefs.file = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt");
		Application.platform = RuntimePlatform.OSXPlayer;
		Input.axes.Clear ();
		Input.buttons.Clear ();
		Input.acceleration = Vector3.zero;
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Engine.openedURLs.Clear ();
	}

	public void Dispose () { File.Delete (PlayerPrefs.file); }

	/// <summary>
	/// Loads the scene and runs its first frame.
	/// </summary>
	protected static void Load (string scene) {
		Scenes.Load (scene);
		Scenes.Run (Scenes.FrameTime);
	}

	protected static void Click (string objectName, string method, object value = null) {
		GameObject.Find (objectName).SendMessage (method, value);
	}

	protected static T Find<T> (string objectName) { return GameObject.Find (objectName).GetComponent<T> (); }

	protected static bool Shows (string objectName) { return GameObject.Find (objectName) != null; }

	protected static string Text (string objectName) { return Find<Text> (objectName).text; }
}
