// Stand-in for the iTween tweening library, own code written from the scripts' calls: a tween is a
// component on the object that it moves, run by the frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// One tween: it waits its delay, runs its time eased by its easeType, then sends oncomplete; with
/// loopType pingPong it goes back and forth for ever.
/// </summary>
public class iTween : MonoBehaviour {
	const string FadeName = "iTween Camera Fade";

	/// <summary>
	/// The camera fade overlay's amount, from 0 (clear) to 1; nothing is drawn.
	/// </summary>
	public static float cameraFadeAmount;

	string kind;
	Hashtable args;
	Vector3 from, to;
	Quaternion startRotation;
	float waited, elapsed, time;
	bool begun, backward;

	/// <summary>
	/// Pairs of key and value; the keys match whatever their case.
	/// </summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Moves to position, or to the given x, y and z only, from where the object is when the tween
	/// begins. A new move replaces the one running on the object.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		foreach (iTween running in target.components.OfType<iTween> ().Where (t => t.kind == "move").ToList ()) {
			running.Stop ();
		}
		Launch (target, "move", args);
	}

	/// <summary>
	/// Turns the object by x, y and z whole turns about its own axes.
	/// </summary>
	public static void RotateBy (GameObject target, Hashtable args) { Launch (target, "rotate", args); }

	/// <summary>
	/// Makes the overlay that the camera fades change.
	/// </summary>
	public static void CameraFadeAdd () {
		if (GameObject.Find (FadeName) == null) {
			new GameObject (FadeName);
		}
	}

	/// <summary>
	/// Sets the overlay to amount and fades it clear.
	/// </summary>
	public static void CameraFadeFrom (Hashtable args) {
		cameraFadeAmount = Number (args, "amount", 0);
		Hashtable clear = new Hashtable (args, StringComparer.OrdinalIgnoreCase);
		clear["amount"] = 0;
		CameraFadeTo (clear);
	}

	/// <summary>
	/// Fades the overlay to amount; without CameraFadeAdd there is nothing to fade.
	/// </summary>
	public static void CameraFadeTo (Hashtable args) {
		GameObject overlay = GameObject.Find (FadeName);
		if (overlay != null) {
			Launch (overlay, "fade", args);
		}
	}

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	void Stop () {
		enabled = false;
		gameObject.components.Remove (this);
	}

	void Update () {
		if (!begun) {
			waited += Time.deltaTime;
			if (waited < Number (args, "delay", 0)) {
				return;
			}
			Begin ();
		}
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01 (elapsed / time) : 1;
		Apply (Ease (backward ? 1 - t : t));
		if (t < 1) {
			return;
		}
		if ("pingPong".Equals (args["looptype"] as string, StringComparison.OrdinalIgnoreCase)) {
			backward = !backward;
			elapsed = 0;
			return;
		}
		Stop ();
		if (args.ContainsKey ("oncomplete")) {
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			receiver.SendMessage ((string)args["oncomplete"]);
		}
	}

	void Begin () {
		begun = true;
		startRotation = transform.localRotation;
		if (kind == "move") {
			from = transform.position;
			to = args.ContainsKey ("position") ? (Vector3)args["position"] : new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z));
		} else if (kind == "rotate") {
			from = Vector3.zero;
			to = new Vector3 (Number (args, "x", 0), Number (args, "y", 0), Number (args, "z", 0)) * 360;
		} else {
			from = new Vector3 (cameraFadeAmount, 0, 0);
			to = new Vector3 (Number (args, "amount", 0), 0, 0);
		}
		time = args.ContainsKey ("speed") ? Vector3.Distance (from, to) / Number (args, "speed", 1) : Number (args, "time", 1);
	}

	void Apply (float eased) {
		Vector3 value = from + (to - from) * eased;
		if (kind == "move") {
			transform.position = value;
		} else if (kind == "rotate") {
			transform.localRotation = startRotation * Quaternion.Euler (value);
		} else {
			cameraFadeAmount = value.x;
		}
	}

	/// <summary>
	/// The standard curves for the ease types used, easeOutExpo when none is given.
	/// </summary>
	float Ease (float t) {
		if (t <= 0 || t >= 1) {
			return t;
		}
		switch (args["easetype"] as string) {
		case "easeInOutExpo":
			return t < 0.5f ? Mathf.Pow (2, 20 * t - 10) / 2 : (2 - Mathf.Pow (2, 10 - 20 * t)) / 2;
		case "easeInOutBack":
			const float s = 1.70158f * 1.525f;
			t *= 2;
			if (t < 1) {
				return t * t * ((s + 1) * t - s) / 2;
			}
			t -= 2;
			return (t * t * ((s + 1) * t + s) + 2) / 2;
		default:
			return 1 - Mathf.Pow (2, -10 * t);
		}
	}
}
