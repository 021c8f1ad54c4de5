// Stand-in for the Unity engine's sound, animation and immediate-mode GUI: each keeps only the state
// that a script sets and a person would see (what plays, which clip runs, what OnGUI drew); nothing
// is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Pause () { isPlaying = false; }

		public void Stop () { isPlaying = false; }
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public float speed = 1;
	}

	/// <summary>
	/// The legacy animation component: a state for each clip name, and the clip that plays.
	/// </summary>
	public class Animation : Component {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>
		/// The clip that plays, for the host to show.
		/// </summary>
		public string playing { get; private set; }

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey (name)) {
					states[name] = new AnimationState ();
				}
				return states[name];
			}
		}

		public void CrossFade (string animation) { playing = animation; }
	}

	public class Animator : Component { }

	public class GUIText : Component {
		public string text = "";
	}

	/// <summary>
	/// Keeps what OnGUI drew this frame. A button that the host pressed gives true in the next frame.
	/// </summary>
	public static class GUILayout {
		public static readonly List<string> drawn = new List<string> ();
		public static string pressed;

		public static void Label (string text) { drawn.Add (text); }

		public static bool Button (string text) {
			drawn.Add ("[" + text + "]");
			return text == pressed;
		}

		public static void BeginHorizontal () { }

		public static void EndHorizontal () { }
	}
}
