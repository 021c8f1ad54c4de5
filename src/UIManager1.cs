/*
 * Handles returning to the menu: MainMenu plays a click, then loads the MainMenu scene.
 */
using UnityEngine;

using UnityEngine.UI;


public class UIManager1 : MonoBehaviour {


	public AudioClip buttonSound;
	string music;
	
	
	
	string isMusicOn;
	// Use this for initialization
	void Start () {


	}

	

	public void MainMenu() {
		
		PlayButtonSound();
		Application.LoadLevel("MainMenu");
	}

	
	
	//Button Sound
	
	void PlayButtonSound(){
		
		
		// Reads the preference on each call. Only "True" plays the click once, and any other value
		// leaves the source paused. Needs an AudioSource on this object.
		isMusicOn = PlayerPrefs.GetString ("isMusic");
		
		if (isMusicOn == "True") {
			GetComponent<AudioSource> ().clip = buttonSound;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().volume = 1.0f;
			GetComponent<AudioSource> ().Play ();
		} 	else {
			GetComponent<AudioSource> ().clip = buttonSound;
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().volume = 1.0f;
			GetComponent<AudioSource> ().Pause ();
		}
	}
}
