/*
 * Drives the game from the command line. It builds the scene named by the first argument, or
 * MainMenu when there is none, then runs one frame and prints it. It then reads one command per
 * line from standard input until input ends or quit is read. Each command changes the shared Input
 * or GUILayout state, or sends a message to a named active object. Scenes.Run then advances time
 * and Show prints the active objects, the GUI lines drawn in the last frame and the URLs opened
 * since the last print.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. Builds the named scene, then for each command read from
/// standard input passes it to the scripts, runs the frames and prints what a person would see.
/// </summary>
public static class Program {

	public static int Main (string[] args) {
		string scene = args.Length > 0 ? args[0] : "MainMenu";
		// An unknown name exits with code 1 before anything is built.
		if (!Scenes.Exists (scene)) {
			Console.Error.WriteLine ("No scene " + scene + "; try MainMenu, BikeSelection, Bike, Help, credits, LevelSelection or Samples.");
			return 1;
		}
		// Starts the mouse at the screen centre, (640, 360, 0) on the 1280 by 720 screen.
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Scenes.Load (scene);
		// One frame lets the new scripts run Awake and Start before the first print.
		Scenes.Run (Scenes.FrameTime);
		Show ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			// Every command except wait advances one frame; wait 0.5 runs Math.Round(0.5 * 60) =
			// 30 frames.
			float seconds = Scenes.FrameTime;
			switch (words[0]) {
			case "quit":
				return 0;
			case "wait":
				seconds = Number (words[1]);
				break;
			case "press":
				// Keeps everything after the word, spaces included, so "press Play Game" gives
				// "Play Game"; the engine clears it after OnGUI, so a press lasts one frame.
				GUILayout.pressed = line.Substring (line.IndexOf ("press") + 5).Trim ();
				break;
			case "axis":
				Input.axes[words[1]] = Number (words[2]);
				break;
			case "hold":
				// Buttons go into a set, so a second hold changes nothing and one release lets go.
				Input.buttons.Add (words[1]);
				break;
			case "release":
				Input.buttons.Remove (words[1]);
				break;
			case "tilt":
				// Missing y and z count as 0.
				Input.acceleration = new Vector3 (Number (words[1]), words.Length > 2 ? Number (words[2]) : 0, words.Length > 3 ? Number (words[3]) : 0);
				break;
			case "mouse":
				Input.mousePosition = new Vector3 (Number (words[1]), Number (words[2]), 0);
				break;
			default:
				GameObject target = GameObject.Find (words[0]);
				if (target == null || words.Length < 2) {
					Console.WriteLine ("No active object " + words[0] + " to click; write <object> <method> [number].");
					continue;
				}
				// The number is boxed as a float and reaches only a method that takes a parameter.
				target.SendMessage (words[1], words.Length > 2 ? (object)Number (words[2]) : null);
				break;
			}
			Scenes.Run (seconds);
			Show ();
		}
		return 0;
	}

	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Each active object with its place and what it shows, what OnGUI drew, and the URLs opened.
	/// </summary>
	static void Show () {
		Console.WriteLine ("== " + Scenes.current + " at " + Time.time.ToString ("F2", CultureInfo.InvariantCulture) + " s ==");
		foreach (GameObject shown in Engine.objects.Where (o => o.activeInHierarchy)) {
			string line = shown.name + " at " + shown.transform.position;
			// Leaves the rotation out when all three angles are near 0; since they run from 0 to
			// 360, a slight turn the other way reads near 360 and is printed.
			if (shown.transform.eulerAngles.magnitude > 0.01f) {
				line += " turned " + shown.transform.eulerAngles;
			}
			Text text = shown.GetComponent<Text> ();
			GUIText guiText = shown.GetComponent<GUIText> ();
			AudioSource sound = shown.GetComponent<AudioSource> ();
			Animation animation = shown.GetComponent<Animation> ();
			if (text != null) {
				line += " shows \"" + text.text + "\"";
			}
			if (guiText != null) {
				line += " shows \"" + guiText.text + "\"";
			}
			if (sound != null && sound.isPlaying) {
				line += " plays " + sound.clip.name;
			}
			if (animation != null && animation.playing != null) {
				line += " animates " + animation.playing;
			}
			Console.WriteLine (line);
		}
		foreach (string drawn in GUILayout.drawn) {
			Console.WriteLine ("gui: " + drawn);
		}
		foreach (string url in Engine.openedURLs) {
			Console.WriteLine ("opens " + url);
		}
		// Cleared so that each URL is printed once.
		Engine.openedURLs.Clear ();
	}
}
