/*
 * Toggles the stored "isMusic" sound preference with two icon objects. Start shows the icon that
 * matches it, and each handler swaps the icons, stores the opposite string and tells MusicManager
 * to refresh the background music.
 */
using UnityEngine;

using UnityEngine.UI;

public class SoundUI : MonoBehaviour {

	public GameObject SND_ON;
	public GameObject SND_OFF;

	string music;
	string isMusicOn ;


	public AudioClip buttonSound,CoinSound;

	// Use this for initialization
	void Start () {

		// Any references assigned in the inspector are replaced by scene lookups, so objects named
		// SoundOn and SoundOff must exist.
		SND_ON= GameObject.Find ("SoundOn");
		SND_OFF= GameObject.Find ("SoundOff");
		isMusicOn = PlayerPrefs.GetString ("isMusic");

		// Any value other than "True", including an unset key, shows the off icon.
		if (isMusicOn == "True") {
			SND_ON.SetActive (true);
			SND_OFF.SetActive (false);
		} else {
			SND_ON.SetActive (false);
			SND_OFF.SetActive (true);
		}

	}
	

	public void SoundOn() {

		// The click runs before "False" is stored, so switching sound off still clicks. SoundOff
		// clicks before "True" is stored, so switching on stays silent.
		PlayButtonSound ();

		SND_ON.SetActive (false);
		SND_OFF.SetActive (true);
		PlayerPrefs.SetString ("isMusic","False");
		MusicManager.Instance.playBackGround ();

		  
	}

	public void SoundOff() {

		PlayButtonSound ();

		SND_ON.SetActive (true);
		SND_OFF.SetActive (false);
		PlayerPrefs.SetString ("isMusic","True");
		MusicManager.Instance.playBackGround ();
		
	}

	public void PlayButtonSound(){
		isMusicOn = PlayerPrefs.GetString ("isMusic");
		
		if (isMusicOn == "True") {
			GetComponent<AudioSource> ().clip = buttonSound;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().volume = 1.0f;
			GetComponent<AudioSource> ().Play ();
		} 
		
	}

	
	
}
