using UnityEngine;
using TMPro;

[System.Serializable]
public class PlayerStatistics
{
    //the default value of the lives and set the score initially to 0
    private int score;
    private int lives = 5;

    /// <summary>
    /// The setter only logs; change the value through addScore, which adds to it rather than
    /// replacing it.
    /// </summary>
    public string Score
    {
        get { return score.ToString(); }
        set { Debug.Log("Return Values only"); }
    }
    public string Lives
    {
        get { return lives.ToString(); }
        set { Debug.Log("Return ValuesOnly"); }
    }
    public int addScore(int S)
    {
        score += S;
        return score;
    }
    /// <summary>
    /// Adds L to lives, so pass -1 to lose one; nothing stops lives from going below zero.
    /// </summary>
    public int addLives(int L)
    {
        lives += L;
        return lives;
    }
    public int getScore()
    {
        return score;
    }
}
public class SessionStatistics : MonoBehaviour {

    public PlayerStatistics Statistics;

    public TextMeshProUGUI ScoreCount;
    public TextMeshProUGUI HiScoreCount;
    public TextMeshProUGUI LivesCount;

    public bool MissingGameData = false;
    public GameObject GameData;

    void Start()
    {

        // Without the tagged object the best score is never shown, because Update skips that
        // display.
        if(GameObject.FindGameObjectWithTag("_GameData_"))
        {
            GameData = GameObject.FindGameObjectWithTag("_GameData_");
        }
        else
        {
            MissingGameData = true;
        }
        ScoreCount.text = Statistics.Score;
        LivesCount.text = Statistics.Lives;

    }

    // Update is called once per frame
    void Update () {

        // L and S are keyboard test keys that take a life or add a point.
        if (Input.GetKeyDown(KeyCode.L))
        {
            Statistics.addLives(-1);
            LivesCount.text = Statistics.Lives;
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            Statistics.addScore(1);
            ScoreCount.text = Statistics.Score;
        }


        // Temporary High Score Display
        if (!MissingGameData)
        {
            // Sends the current score to NoDel every frame and shows the value it returns.
            HiScoreCount.text = GameData.GetComponent<NoDel>().SessionBestScore(Statistics.getScore()).ToString();
        }



        //causes these count elements to update to the actual values everytime
        ScoreCount.text = Statistics.Score;
        LivesCount.text = Statistics.Lives;



    }
}
