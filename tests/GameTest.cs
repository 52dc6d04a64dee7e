using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with the example's scenes, no touches, no progress and an empty save folder.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.RegisterScenes();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        SuccessScreenManager.MaxLvlDone = 0;
        Input.touches = new Touch[0];
    }

    protected static string SavePath => Application.persistentDataPath + "/save.txt";

    /// <summary>
    /// Loads the scene and runs its first frame, which starts its scripts.
    /// </summary>
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Application.Frame();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Application.Frame();
    }

    /// <summary>
    /// Runs frames until the scene changes or the count runs out.
    /// </summary>
    protected static void FramesWhileIn(string scene, int count)
    {
        for (int i = 0; i < count && Application.loadedLevelName == scene; i++)
            Application.Frame();
    }

    /// <summary>
    /// Presses a button by calling its handler, and checks the scene that opens.
    /// </summary>
    protected static void AssertOpens(string scene, System.Action press)
    {
        press();
        Frames(1);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static void Place(string name, float x, float y) => Find(name).transform.position = new Vector3(x, y, 0);

    /// <summary>
    /// Presses "Button_Editor": launches, or cancels the flight.
    /// </summary>
    protected static void PressEditor() => Get<Editor>("LevelManager").EnableEditor();

    protected static Vector3 RocketPosition => Find("Rocket").transform.position;
}
