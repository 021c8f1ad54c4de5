/*
 * Shows ScoreManager.totalscore in a UI Text, refreshed by polling every half second rather than
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverCoin : MonoBehaviour
{
    public ScoreManager scoreManager;
    private Text text;
    private int gameScore;

    void Awake ()
    {
        text = GetComponent <Text> ();
        // Set up the reference.
        scoreManager = GameObject.FindGameObjectWithTag("ScoreScript").GetComponent<ScoreManager>();
        // The first refresh comes 0.5 s after Awake, so the text keeps its scene value until then.
        InvokeRepeating("ScoreUpdate", 0.5f, 0.5f);
    }


    void Start ()
    {
    
    }     

    private void ScoreUpdate()
    {
        gameScore = scoreManager.totalscore;
        text.text = gameScore.ToString();
    }
}
