/*
 * Sets up a level scene. It records the level number for the success screen, places the rocket at
 * the start point, and turns pause on or off by broadcasting messages to every active GameObject.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    public GameObject planetManager;
    public GameObject obstaclesManager;
    public GameObject start;
    public GameObject end;
    public GameObject rocket;
    private bool isPaused;

    // Use this for initialization
    void Start () {
        // The scene name must contain '_' followed by an integer, so "Level_3" gives 3; any other
        // form throws.
        SuccessScreenManager.CurrentLevel = int.Parse((Application.loadedLevelName.Split('_'))[1]);
        SetRocketToStart();
    }
	
	public void SetRocketToStart()
    {
        // The rocket is placed at the child named "Start_Point" under start, and Editor calls this
        // again after each flight.
        rocket.transform.position = start.transform.Find("Start_Point").position;
    }

    /// <summary>
    /// Pause/Resume game depending on the current game state
    /// </summary>
    public void Pause()
    {
        // Each call flips the state and sends OnResume or OnPause through SendMessage to every
        // active GameObject; objects without a receiver are skipped.
        if (isPaused)
        {
            isPaused = false;
            Object[] objects = FindObjectsOfType(typeof(GameObject));
            GameObject go;
            foreach (Object o in objects)
            {
                go = (GameObject)o;
                go.SendMessage("OnResume", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            isPaused = true;
            Object[] objects = FindObjectsOfType(typeof(GameObject));
            GameObject go;
            foreach (Object o in objects)
            {
                go = (GameObject)o;
                go.SendMessage("OnPause", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
