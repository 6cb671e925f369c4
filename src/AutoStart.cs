using UnityEngine;

public class AutoStart : MonoBehaviour {

    // Start is called before the first frame update
    public bool MissingGameData = false;
    public GameObject GameData;
    void Start()
    {
        // Ensures there is Game Data to load
        if(GameObject.FindGameObjectWithTag("_GameData_"))
        {
            // Only the first object tagged "_GameData_" is used; its LevelLoader opens the Title
            // scene.
            GameData = GameObject.FindGameObjectWithTag("_GameData_");
            GameData.GetComponent<LevelLoader>().LoadLevel("Title");
        }
        else
        {
            MissingGameData = true;
            // Without game data the app quits; in the editor Application.Quit does nothing, so the
            // scene stays.
            Application.Quit();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
