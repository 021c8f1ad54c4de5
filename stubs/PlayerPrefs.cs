// Stand-in for the Unity engine's PlayerPrefs: kept in a plain text file, one key=value a line, so
// that what a run saves is there in the next.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		/// <summary>
		/// The file the preferences are kept in; setting it reads that file on the next call.
		/// </summary>
		public static string file {
			get { return path; }
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					foreach (string line in File.Exists (path) ? File.ReadAllLines (path) : new string[0]) {
						int split = line.IndexOf ('=');
						if (split > 0) {
							values[line.Substring (0, split)] = line.Substring (split + 1);
						}
					}
				}
				return values;
			}
		}

		/// <summary>
		/// A missing key gives "".
		/// </summary>
		public static string GetString (string key) {
			string value;
			return Values.TryGetValue (key, out value) ? value : "";
		}

		/// <summary>
		/// A missing key gives 0.
		/// </summary>
		public static int GetInt (string key) {
			int value;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static void SetString (string key, string value) {
			Values[key] = value;
			File.WriteAllLines (path, Values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }
	}
}
