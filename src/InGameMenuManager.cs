/*
 * Handles the OnPause and OnResume broadcasts sent by LevelManager. It swaps the button bar for
 * the menu panel, pauses or unpauses the audio on the LevelManager object, and stops the rocket's
 * flame animation. On resume the flames return only when the editor is off, that is, during
 * flight. Restart and ReturnToMenu hand off to GlobalLevelManager.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;

public class InGameMenuManager : MonoBehaviour {
    public GameObject InGameMenu;
    public GameObject Buttons;
    private AudioSource rocketAudioSource;
    private Animator rocketAnim;

    // Use this for initialization
    void Start () {
        // The menu is hidden until the first pause.
        InGameMenu.SetActive(false);
        rocketAudioSource = GameObject.Find("LevelManager").GetComponent<AudioSource>();
        rocketAnim = GameObject.Find("RocketSprite").GetComponent<Animator>();
    }

    public void Restart()
    {
        GlobalLevelManager.RestartCurrentLevel();
    }
    public void ReturnToMenu()
    {
        GlobalLevelManager.changeToPreviousLvl();
    }


    void OnPause()
    {
        Buttons.SetActive(false);
        InGameMenu.SetActive(true);
        rocketAudioSource.Pause();
        rocketAnim.SetBool("Fly", false);
    }
    void OnResume()
    {
        Buttons.SetActive(true);
        InGameMenu.SetActive(false);
        rocketAudioSource.UnPause();
        rocketAnim.SetBool("Fly", !Editor.IsEditorEnabled());
    }

}
