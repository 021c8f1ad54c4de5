/*
 * Drives a three-bike selection screen. A Counter from 0 to 2 picks the bike on show, and Next and
 * Previous tween the bikes between three marker positions. A timer polls the PlayerPrefs lock
 * flags and toggles the price labels, lock icons, and the buy, select and arrow buttons. Buying
 * deducts from the stored coin total and clears a lock flag, while selecting stores the index
 * under "Player". Awake seeds the prices and lock defaults before Start runs, and every UI object
 * is looked up by name, so each must be active when it is found.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIScript : MonoBehaviour {

	private GameObject BikeObj;
	private GameObject PosObj;
	private GameObject NextArrow;
	private GameObject PreviousArrow;
	private string Locked;
	private string Unlocked;
	private GameObject LockObj;
	private GameObject PriceBike2;
	private GameObject PriceBike3;
	private GameObject BuyButton;
	private int BikePrice;
	private int PlayerCoin;
	/// <summary>
	/// Both lists are indexed up to 2, so each needs at least three entries; BikePos[1] holds the
	/// bike currently on show.
	/// </summary>
	public List<GameObject> BikeList = new List<GameObject>();
	public List<GameObject>  BikePos = new List<GameObject>();
	public AudioClip buttonSound;
	private string music;
	private GameObject Bike1Unlocked;
	private GameObject Bike2Unlocked;
	private GameObject SelectButton;
	public AudioClip CoinSound;
	private string isMusicOn;
	private GameObject InSufficientMessage;
	/// <summary>
	/// Tween duration in seconds for each slide in NextBike and PrevBike.
	/// </summary>
	private float animSpeed = 0.2f;
	private int balanceCoin;

	private void Awake() {
		InSufficientMessage= GameObject.Find("CoinInSufficient");
		BuyButton = GameObject.Find("Unlock");
		// Prices are rewritten on every load, so the stored values always match these constants.
		PlayerPrefs.SetInt("Bike2Price",5000);
		PlayerPrefs.SetInt("Bike3Price",7500);
		
		LockObj = GameObject.Find("Lock2");
		Locked = PlayerPrefs.GetString("Bike2Locked");
		// A missing key reads back as an empty string, so on first launch the bike defaults to
		// locked; a saved "False" is left alone.
		if(Locked == string.Empty || Locked == null) {   
			PlayerPrefs.SetString("Bike2Locked","True");
			LockObj.SetActive(true);
		}
		Debug.Log("....................... >>>>>>>>>>  LOCKED >>>>>>>>>>>>> "+Locked);

		LockObj = GameObject.Find("Lock3");
		Locked = PlayerPrefs.GetString("Bike3Locked");
		if(Locked == string.Empty || Locked == null) {   
			PlayerPrefs.SetString("Bike3Locked","True");
			LockObj.SetActive(true);
		}
		
		PlayerCoin = PlayerPrefs.GetInt("PlayerTotalCoin");
		Debug.Log("P L A Y E R C O I N :" + PlayerCoin);

		SelectButton = GameObject.Find("Select");
		
	}

	public void Coin() {
		int PlayerCoin =PlayerPrefs.GetInt("PlayerTotalCoin");
		PlayerPrefs.SetInt("PlayerTotalCoin",PlayerCoin);
		PlayerCoin = PlayerPrefs.GetInt("PlayerTotalCoin");
		Debug.Log("T O T A L  C O I N : " + PlayerCoin);

	}

	void Start () {
		PriceBike2 = GameObject.Find("Bike2Price");
		PriceBike2.SetActive(false);
		PriceBike3 = GameObject.Find("Bike3Price");
		PriceBike3.SetActive(false);
		NextArrow = GameObject.Find("Next");
		PreviousArrow = GameObject.Find("Previous");

		// Starting layout for Counter 0: the first bike sits at the display marker BikePos[1], and
		// the other two sit at BikePos[2].
		BikeObj = BikeList[0];
		PosObj = BikePos[1];
		BikeObj.transform.position = PosObj.transform.position;
		BikeObj = BikeList[1];
		PosObj = BikePos[2];
		BikeObj.transform.position = PosObj.transform.position;
		BikeObj = BikeList[2];
		PosObj = BikePos[2];
		BikeObj.transform.position = PosObj.transform.position;	
		// Polls the lock state every 0.2 seconds, so purchases made in buyBike show up in the
		// buttons without a direct call.
		InvokeRepeating("ButtonEnabledDisabled",0.1f,0.2f);
	}

	private void ButtonEnabledDisabled() {
		Locked = PlayerPrefs.GetString("Bike2Locked");
		// GameObject.Find returns only active objects, so a lock icon that is already hidden comes
		// back null; the unlocked branches guard against that.
		LockObj = GameObject.Find("Lock2");
		if(Counter ==1 ) {
			if(Locked == "True") {
				PriceBike3.SetActive(false);
				PriceBike2.SetActive(true);
				LockObj.SetActive(true);
				BuyButton.SetActive(true);
				SelectButton.SetActive(false);
			} else {

				PriceBike2.SetActive(false);
				PriceBike3.SetActive(false);
				if(LockObj != null) {
					LockObj.SetActive(false);
				}
				BuyButton.SetActive(false);
				InSufficientMessage.SetActive(false);
				SelectButton.SetActive(true);
			}
		}

		Locked = PlayerPrefs.GetString("Bike3Locked");
		LockObj = GameObject.Find("Lock3");
		if(Counter ==2 ) {
			if(Locked == "True") {
				LockObj.SetActive(true);
				PriceBike2.SetActive(false);
				PriceBike3.SetActive(true);
				BuyButton.SetActive(true);
				SelectButton.SetActive(false);
			} else {
				if(LockObj != null) {
					LockObj.SetActive(false);
				}
				PriceBike2.SetActive(false);
				PriceBike3.SetActive(false);
				BuyButton.SetActive(false);
				InSufficientMessage.SetActive(false);
				SelectButton.SetActive(true);
			}
		}

		// Arrow visibility follows the ends of the 0 to 2 range: Previous is hidden at 0 and Next
		// is hidden at 2.
		if(Counter ==0 ) {
			PriceBike2.SetActive(false);
			PriceBike3.SetActive(false);
			BuyButton.SetActive(false);
			PreviousArrow.SetActive(false);
			NextArrow.SetActive(true);
			InSufficientMessage.SetActive(false);
			SelectButton.SetActive(true);
		} else if(Counter ==2){
			PreviousArrow.SetActive(true);
			NextArrow.SetActive(false);
		} else {
			PreviousArrow.SetActive(true);
			NextArrow.SetActive(true);
		}
	}
	/// <summary>
	/// Index of the bike on show, kept within 0 to 2 by NextBike and PrevBike; the poll, selection
	/// and purchase code all read it.
	/// </summary>
	private int Counter = 0;
	public void NextBike() {
		PlayButtonSound();
		InSufficientMessage.SetActive(false);
		// From bike 0, the bike on show slides out to BikePos[0] and the next one slides in to
		// BikePos[1].
		if(Counter == 0) {
			BikeObj = BikeList[Counter];
			PosObj = BikePos[0];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
			BikeObj = BikeList[Counter+1];
			PosObj = BikePos[1];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
		}

		if(Counter == 1) {
			BikeObj = BikeList[Counter];
			PosObj = BikePos[0];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
			BikeObj = BikeList[Counter+1];
			PosObj = BikePos[1];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
		}
		// Clamped after the move, so pressing Next at 2 does nothing but play the sound.
		Counter++;
		if(Counter > 2) {Counter = 2;}
	}
	public void PrevBike() {
		PlayButtonSound();
		InSufficientMessage.SetActive(false);
		// Going back, the bike on show returns to BikePos[2] and the previous one comes back to
		// BikePos[1].
		if(Counter == 2) {
			BikeObj = BikeList[Counter];
			PosObj = BikePos[2];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
			BikeObj = BikeList[Counter-1];
			PosObj = BikePos[1];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
		}

		if(Counter == 1) {
			BikeObj = BikeList[Counter];
			PosObj = BikePos[2];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
			BikeObj = BikeList[Counter-1];
			PosObj = BikePos[1];
			iTween.MoveTo(BikeObj,iTween.Hash("position",PosObj.transform.position,"time",animSpeed));
		}
		Counter--;
		if(Counter < 0) {Counter = 0;}
	}

	public void selectBike() {
		PlayButtonSound();

		// Stores the chosen index under "Player"; the three ifs map Counter 0, 1 and 2 to the same
		// value.
		if(Counter== 0) {
			PlayerPrefs.SetInt("Player",0);
		}
		if(Counter== 1) {
			PlayerPrefs.SetInt("Player",1);
		}
		if(Counter== 2) {
			PlayerPrefs.SetInt("Player",2);
		}
	}

	public void buyBike() {
		PlayButtonSound();
		Debug.Log("C O U N T E R ............ : " + Counter);
		// Reads the coin total fresh so that spending elsewhere is reflected; bike 0 has no
		// purchase branch.
		PlayerCoin = PlayerPrefs.GetInt("PlayerTotalCoin");
		if(Counter == 1) {
			BikePrice = PlayerPrefs.GetInt("Bike2Price");
			// Example: 6000 coins against the 5000 price leaves 1000 stored and sets Bike2Locked
			// to "False"; with 4000 coins the insufficient message shows and nothing is saved.
			if(PlayerCoin >= BikePrice) {
				balanceCoin = PlayerCoin - BikePrice;
				PlayerPrefs.SetInt("PlayerTotalCoin",balanceCoin);
				Debug.Log("......... B A L A N C E ....................." + balanceCoin);
				PlayerPrefs.SetString("Bike2Locked","False");
				LockObj = GameObject.Find("Lock2");
				LockObj.SetActive(false);
				InSufficientMessage.SetActive(false);

				PlayerCoin = PlayerPrefs.GetInt("PlayerTotalCoin");
				Debug.Log("......... U N L O C K E D ....................." + PlayerCoin);
			} else {
				InSufficientMessage.SetActive(true);
			}
			
		}
		// The same rule applies to the third bike at 7500; for example, 6000 coins falls short and
		// only shows the message.
		if(Counter == 2) {
			BikePrice = PlayerPrefs.GetInt("Bike3Price");
			if(PlayerCoin >= BikePrice) {
				PlayerPrefs.SetInt("PlayerTotalCoin",PlayerCoin - BikePrice);
				PlayerPrefs.SetString("Bike3Locked","False");
				LockObj = GameObject.Find("Lock3");
				LockObj.SetActive(false);
				Debug.Log("......... U N L O C K E D .....................");
			} else {
				InSufficientMessage.SetActive(true);
			}
		}
	}

	private void Reload() {
		PlayButtonSound();
		// Reloads the selection scene by name, so the scene must be in the build settings.
		Application.LoadLevel("BikeSelection");
	}

	public void SelectBike() {
		PlayButtonSound();
		Application.LoadLevel("BikeSelection");
	}
	public void PlayGame() {
		PlayButtonSound();
		Application.LoadLevel("Bike");
	}

	public void MainMenu() {
		PlayButtonSound();
		Application.LoadLevel("MainMenu");
	}

	public void PlayButtonSound() {

		// Any value other than "True", including an unset key, pauses the source instead of
		// playing the click; the AudioSource must be on this same GameObject.
		isMusicOn = PlayerPrefs.GetString("isMusic");
		if(isMusicOn == "True"){
			
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().volume = 1.0f;
			GetComponent<AudioSource>().Play();		
			
		} else {
			GetComponent<AudioSource>().clip = buttonSound;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().volume = 1.0f;
			GetComponent<AudioSource>().Pause();		
		}

	}

}
