/*
 * Restores saved progress from save.txt in the persistent data path when none is held in memory,
 * and registers the main menu as the last level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
        if(SuccessScreenManager.MaxLvlDone < 1)
            Load();
        GlobalLevelManager.setLastLevel(Application.loadedLevelName);
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void LoadLvlMenu()
    {
        Application.LoadLevel("LevelMenu");
    }

    private void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/save.txt"))
        {
            string readFile = File.ReadAllText(Application.persistentDataPath + "/save.txt");
            // Reads back the single integer that Ender writes.
            SuccessScreenManager.MaxLvlDone = int.Parse(readFile);
        }
    }
}
