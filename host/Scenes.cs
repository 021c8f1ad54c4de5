using System;
using System.Collections.Generic;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code with the objects, names, tags, prefabs and references that its
/// scripts look up, art and sound as blank placeholders, and runs its frames.
/// </summary>
public static class Scenes {

	public const float FrameTime = 1f / 60;

	/// <summary>
	/// The scene loaded last.
	/// </summary>
	public static string current;

	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> {
		{ "MainMenu", MainMenu }, { "BikeSelection", BikeSelection }, { "Bike", Bike }, { "Samples", Samples },
		{ "Help", BackToMenu }, { "credits", BackToMenu }, { "LevelSelection", BackToMenu },
	};

	public static bool Exists (string name) { return builders.ContainsKey (name); }

	/// <summary>
	/// Empties the scene and builds the named one; its scripts wake in the next frame.
	/// </summary>
	public static void Load (string name) {
		Engine.Clear ();
		builders[name] ();
		current = name;
	}

	/// <summary>
	/// Runs frames for the given time, at least one, loading the scene a script asks for after
	/// its frame; a scene loaded runs at least its first frame.
	/// </summary>
	public static void Run (float seconds) {
		int frames = (int)Math.Max (1, Math.Round (seconds / FrameTime));
		for (int frame = 0; frame < frames; frame++) {
			Engine.Frame (FrameTime);
			if (Engine.sceneToLoad != null) {
				Load (Engine.sceneToLoad);
				frames = Math.Max (frames, frame + 2);
			}
		}
	}

	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.localPosition = new Vector3 (x, y, z);
		return made;
	}

	static GameObject Tagged (string tag, GameObject gameObject) {
		gameObject.tag = tag;
		return gameObject;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// An object with an AudioSource and the script that plays its clicks on it.
	/// </summary>
	static T WithSound<T> (string name) where T : Component {
		GameObject made = Make (name);
		made.AddComponent<AudioSource> ();
		return made.AddComponent<T> ();
	}

	/// <summary>
	/// A Text with the script that fills it.
	/// </summary>
	static T Label<T> (string name) where T : Component {
		GameObject made = Make (name);
		made.AddComponent<Text> ();
		return made.AddComponent<T> ();
	}

	static void MainMenu () {
		UIManager menu = WithSound<UIManager> ("UIManager");
		menu.buttonSound = Clip ("click");
		menu.pathWay = Make ("pathWay");
		menu.Show_Images = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			menu.Show_Images[i] = Engine.Prefab (Make ("Picture" + i));
		}
		for (int i = 0; i < 3; i++) {
			menu.Images_Position.Add (Make ("Slot" + i, -10 + 10 * i));
		}
		WithSound<SoundUI> ("SoundUI").buttonSound = Clip ("click");
		Make ("SoundOn");
		Make ("SoundOff");
		WithSound<MusicManager> ("MusicManager").GetComponent<AudioSource> ().clip = Clip ("music");
		Label<displayScore> ("Coins");
		Tagged ("MainCamera", Make ("Main Camera", 0, 0, -10)).AddComponent<TiltWindow> ();
		Make ("SliderLabel").AddComponent<ShowSliderValue> ();
	}

	static void BikeSelection () {
		UIScript selection = WithSound<UIScript> ("UIScript");
		selection.buttonSound = Clip ("click");
		for (int i = 0; i < 3; i++) {
			selection.BikeList.Add (Make ("Bike" + (i + 1)));
			selection.BikePos.Add (Make ("BikeSlot" + i, -10 + 10 * i));
		}
		foreach (string name in new[] { "CoinInSufficient", "Unlock", "Lock2", "Lock3", "Select", "Bike2Price", "Bike3Price", "Next", "Previous" }) {
			Make (name);
		}
		Label<displayScore> ("Coins");
	}

	static void Bike () {
		GameObject bike = Tagged ("Player", Make ("Bike", 0, 0.5f));
		bike.AddComponent<Rigidbody> ();
		BikeControll controls = bike.AddComponent<BikeControll> ();
		controls.frontWheel = Wheel ("FrontWheel", 0.7f, bike);
		controls.rearWheel = Wheel ("RearWheel", -0.7f, bike);
		controls.guiSpeed = Make ("Speed").AddComponent<GUIText> ();
		controls.guiGear = Make ("Gear").AddComponent<GUIText> ();
		controls.guiRPM = Make ("RPM").AddComponent<GUIText> ();
		bike.AddComponent<TiltCSharp_back> ().iPhoneTiltSmoothing = 5;
		Tagged ("MainCamera", Make ("Main Camera", 0, 2, -5, bike)).AddComponent<ObjectPathCS> ();

		EnemyManager traffic = Make ("EnemyManager").AddComponent<EnemyManager> ();
		traffic.TargetSpawn = Make ("SpawnPoint").transform;
		traffic.enemy = new[] { Car<EnemyAI_Final> ("Car"), Car<Enemy_AI_Back> ("OncomingCar") };
		Tagged ("DistanceScript", Make ("Distance")).AddComponent<Distance> ();
		Tagged ("ScoreScript", Make ("ScoreManager")).AddComponent<ScoreManager> ();
		Make ("PlayerScore").AddComponent<PlayerScore> ();
		Label<GameOverScore> ("Score");
		Label<HighScore> ("BestScore");
		Label<GameOverCoin> ("Coins");
		Tagged ("Obstacle", Make ("Obstacle", 3, 2, 60)).AddComponent<Collider> ().radius = 1.5f;
		Tagged ("Obstacle", Make ("Obstacle", -3, 2, 140)).AddComponent<Collider> ().radius = 1.5f;

		GameObject npc = Make ("NPC", 5, 0, -10);
		npc.AddComponent<Animation> ();
		AutoAnimateNPC animated = npc.AddComponent<AutoAnimateNPC> ();
		animated.walkAnim = new AnimationClip { name = "walk" };
		animated.idleAnim = new AnimationClip { name = "idle" };
		animated.overrideAnimationSpeeds = true;
		animated.walkAnimSpeedModifier = 1.5f;
		animated.idleAnimSpeedModifier = 0.5f;
		npc.AddComponent<EnemyMovement> ();
		Tagged ("Target", Make ("Target", 5, 0, 20));
	}

	static WheelCollider Wheel (string name, float z, GameObject bike) {
		WheelCollider wheel = Make (name, 0, -0.2f, z, bike).AddComponent<WheelCollider> ();
		wheel.radius = 0.3f;
		return wheel;
	}

	static GameObject Car<T> (string name) where T : Component {
		GameObject car = Tagged ("Car", Make (name));
		car.AddComponent<Collider> ().radius = 1;
		car.AddComponent<T> ();
		return Engine.Prefab (car);
	}

	/// <summary>
	/// Help, credits and LevelSelection: a button back to the menu.
	/// </summary>
	static void BackToMenu () {
		WithSound<UIManager1> ("UIManager1").buttonSound = Clip ("click");
	}

	static void Samples () {
		Make ("MoveSample").AddComponent<MoveSample> ();
		Make ("RotateSample", 0, 2).AddComponent<RotateSample> ();
		Make ("SampleInfo").AddComponent<SampleInfo> ();
	}
}
