/*
 * Once a second, shows the larger of the stored PlayerTotalScore preference and
 * PlayerScore.previousScore in a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour
{
    public Distance distance;
    private Text text;
    private PlayerScore pScore;
    public int gameScore;

    void Awake ()
    {
        text = GetComponent <Text> ();
        // Set up the reference.
        distance = GameObject.FindGameObjectWithTag("DistanceScript").GetComponent<Distance>();   
    }

    void Start ()
    {
        pScore = PlayerScore.Instance;
        InvokeRepeating("CurrentUpdate", 1, 1);
    }     

    private void CurrentUpdate()
    {

        // GetInt returns 0 when the key is absent. Example: stored 120 with previous 90 shows 120,
        // while stored 50 shows 90.
        gameScore = PlayerPrefs.GetInt("PlayerTotalScore");
        if (gameScore > pScore.previousScore)
        {
            PlayerPrefs.SetInt("PlayerTotalScore", gameScore);
        }
        else
        {
            gameScore = pScore.previousScore;
        }
        text.text = gameScore.ToString("0");
    }
}
