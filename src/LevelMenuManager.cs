/*
 * Sits on each level button in the level menu. Start unlocks the button when its level is
 * reachable and records this scene as the last level, for later return.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class LevelMenuManager : MonoBehaviour {


    // Use this for initialization
    void Start () {
        Open();
        GlobalLevelManager.setLastLevel(Application.loadedLevelName);
    }

    // Update is called once per frame
    void Update () {
    }

    public void LoadLevel(string scene)
    {
        Application.LoadLevel(scene);
    }

    public void LoadLevelMenu()
    {
        Application.LoadLevel("LevelMenu");
    }

    public void BackToPreviousScene()
    {
        Application.LoadLevel("MainMenu");
    }

    private void Open()
    {
        Debug.Log(name);
        int lvlID;
        // The name is split on 'n' and the second piece is parsed, so "Button7" gives 7. With
        // MaxLvlDone at 3, buttons up to level 4 unlock. Buttons that do not qualify are left as
        // they are.
        bool success = int.TryParse(name.Split('n')[1],out lvlID);
        if (success && lvlID < SuccessScreenManager.MaxLvlDone + 2)
        {
            GetComponent<Button>().interactable = true;
        }
    }
}
