// Starts the game as the engine would: the main menu, the level menu, level 1, a planet dragged by
// touch into place, the launch, and frames until the scene changes.
using System;
using System.IO;
using UnityEngine;

Host.RegisterScenes();
Application.LoadLevel("MainMenu");
Show();
GameObject.Find("MainMenu").GetComponent<MainMenuManager>().LoadLvlMenu();
Show();
GameObject.Find("Btn1").GetComponent<LevelMenuManager>().LoadLevel("Level_1");
Show();
Host.Drag(new Vector2(-8, -4), new Vector2(3.5f, -3));
GameObject.Find("LevelManager").GetComponent<Editor>().EnableEditor();
for (int frame = 0; frame < 1000 && Application.loadedLevelName == "Level_1"; frame++)
    Application.Frame();
Show();
Console.WriteLine("Progress saved: " + File.ReadAllText(Application.persistentDataPath + "/save.txt"));

// A scene asked for loads at the start of the next frame; the frame starts its scripts.
static void Show()
{
    Application.Frame();
    Console.WriteLine("Scene: " + Application.loadedLevelName);
}
