using UnityEngine;

/// <summary>
/// Sits on the game data object and keeps it, and the best score of the session, across scene loads.
/// </summary>
public class NoDel : MonoBehaviour {

    // Kept in memory for this session only; nothing is saved
    private int BestScore = 0;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Returns the higher of the score given and the best before
    public int SessionBestScore(int Score)
    {
        if (Score > BestScore)
        {
            BestScore = Score;
        }
        return BestScore;
    }
}
