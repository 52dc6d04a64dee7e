/*
 * The static MaxLvlDone and CurrentLevel carry progress between scenes. This screen's buttons
 * reload the level, open the level menu, or load the next "Level_N" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessScreenManager : MonoBehaviour {
    public static int MaxLvlDone;
    public static int CurrentLevel;

    void Start()
    {
        // Level 10 is treated as the last one, so the next-level button is disabled.
        if(CurrentLevel == 10)
        {
            GameObject.Find("NextSceneButton").GetComponent<Button>().interactable = false;
        }
    }

    public void RestartLevel()
    {
        Application.LoadLevel("Level_" + CurrentLevel);
    }

    public void LevelMenu()
    {
        Application.LoadLevel("LevelMenu");
    }

    public void SelectLevel()
    {
        Application.LoadLevel("LevelMenu");
    }

    public void CallNextLevel()
    {
        Application.LoadLevel("Level_" + (CurrentLevel +1));
    }
}
