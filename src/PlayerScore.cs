using UnityEngine;

/// <summary>
/// This run's score is the whole distance travelled. previousScore is the best score saved when
/// the run began; a score that passes the saved best is saved as the new best.
/// </summary>
public class PlayerScore : MonoBehaviour {

	public static PlayerScore Instance;
	public int previousScore;
	public int totalscore;
	private Distance distance;

	void Awake () {
		Instance = this;
		previousScore = PlayerPrefs.GetInt("PlayerTotalScore");
	}

	void Start () {
		distance = GameObject.FindGameObjectWithTag("DistanceScript").GetComponent<Distance>();
	}

	void Update () {
		totalscore = (int)distance.distanceTravelled;
		if(totalscore > PlayerPrefs.GetInt("PlayerTotalScore")) {
			PlayerPrefs.SetInt("PlayerTotalScore",totalscore);
		}
	}
}
