/*
 * Once a second, checks the stored PlayerTotalScore preference against PlayerScore.previousScore
 * and writes PlayerScore.totalscore into a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScore : MonoBehaviour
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
        // The singleton is read in Start rather than Awake, and the first poll runs one second
        // later.
        pScore = PlayerScore.Instance;
        InvokeRepeating("CurrentUpdate", 1, 1);
    }     

    private void CurrentUpdate()
    {
        gameScore = PlayerPrefs.GetInt("PlayerTotalScore");
        if (gameScore > pScore.previousScore)
        {
            PlayerPrefs.SetInt("PlayerTotalScore", gameScore);
            text.text = gameScore.ToString("0");
        }
        else
        {
            text.text = pScore.previousScore.ToString("0");
        }
        // This assignment replaces whatever either branch wrote, so the text always shows
        // totalscore.
        text.text = pScore.totalscore.ToString("0");
    }
}
