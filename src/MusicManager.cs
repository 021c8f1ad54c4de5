using UnityEngine;

/// <summary>
/// Background music on this object's AudioSource, following the "isMusic" setting.
/// </summary>
public class MusicManager : MonoBehaviour {

	public static MusicManager Instance;

	void Awake () {
		Instance = this;
	}

	void Start () {
		playBackGround();
	}

	/// <summary>
	/// Plays the clip looping when "isMusic" is "True", and stops it otherwise.
	/// </summary>
	public void playBackGround () {
		AudioSource source = GetComponent<AudioSource>();
		if(PlayerPrefs.GetString("isMusic") == "True") {
			source.loop = true;
			source.Play();
		} else {
			source.Stop();
		}
	}
}
