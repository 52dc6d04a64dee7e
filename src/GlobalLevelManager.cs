/*
 * Static holder for the name of the menu scene last registered by a menu manager's Start, so the
 * in-game menu can return to it; it can also reload the current level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GlobalLevelManager
{
    private static string lastLevel;

    public static void setLastLevel(string level)
    {
        lastLevel = level;
    }

    public static string getLastLevel()
    {
        return lastLevel;
    }

    public static void changeToPreviousLvl()
    {
        Application.LoadLevel(lastLevel);
    }

    public static void RestartCurrentLevel()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }
}
