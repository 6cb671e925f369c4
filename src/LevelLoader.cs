/*
 * Starts loading the scene named by the given string asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {

    private string LeveltoLoad;
    public void LoadLevel(string LN)
    {
        SceneManager.LoadSceneAsync(LN);
    }

}
