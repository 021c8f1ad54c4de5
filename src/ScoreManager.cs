using UnityEngine;

/// <summary>
/// The player's coin total, as saved when the scene starts.
/// </summary>
public class ScoreManager : MonoBehaviour {

	public int totalscore;

	void Awake () {
		totalscore = PlayerPrefs.GetInt("PlayerTotalCoin");
	}
}
