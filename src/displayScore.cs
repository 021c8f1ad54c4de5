/*
 * Shows the stored coin total in this object's Text component, refreshing it ten times a second
 * from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class displayScore : MonoBehaviour {
	
	private Text cointext;
	private int plCoin;
	// Use this for initialization
	void Start () {
		cointext = GetComponent<Text>();
		plCoin = PlayerPrefs.GetInt("PlayerTotalCoin");
		Debug.Log(">>>>>>>>>>>>>>>>>>................... " + plCoin);
		// Polling picks up spending made by other scripts.
		InvokeRepeating("ScoreUpdate",0.1f,0.1f);
	}


	void ScoreUpdate() {
		plCoin = PlayerPrefs.GetInt("PlayerTotalCoin");
		cointext.text = plCoin.ToString();		
	}

}
