/*
 * Slows the rocket while it is inside this fog. On each physics step with updates on,
 * RocketMovement.DecreaseSpeed shrinks the rocket's movement vector by a constant factor. The
 * attached audio plays from the moment the rocket enters until it leaves. Updates begin switched
 * off. EnableFog and OnResume turn them on, and DisableFog, OnPause and OnLevelEnding turn them
 * off.
 */
using UnityEngine;

public class WhiteFogController : MonoBehaviour, IFog
{
    private GameObject rocket;
    private bool triggered;
    private AudioSource audioSource;

    private bool stopUpdate = true;

    // Use this for initialization
    void Start()
    {
        rocket = GameObject.FindWithTag("RocketTag");
        audioSource = GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        if(!stopUpdate)
            if (triggered)
            {
                // The rocket keeps losing speed on every step it stays inside, so slow movement
                // can end in RocketMovement's failure check.
                rocket.GetComponent<RocketMovement>().DecreaseSpeed();
            }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "RocketColliderTag")
        {
            triggered = true;
            audioSource.Play();
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "RocketColliderTag")
        {
            triggered = false;
            audioSource.Stop();
        }
    }

    public void ResetTrigger()
    {
        // Reuses the exit handler, so the flag clears and the sound stops even without a physics
        // exit event.
        OnTriggerExit2D(rocket.GetComponentInChildren<Collider2D>());
    }

    void OnPause()
    {
        stopUpdate = true;
    }
    void OnResume()
    {
        stopUpdate = false;
    }
    void OnLevelEnding()
    {
        stopUpdate = true;
    }
    public void EnableFog()
    {
        stopUpdate = false;
        this.GetComponent<Collider2D>().enabled = true;
    }

    public void DisableFog()
    {
        stopUpdate = true;
        this.GetComponent<Collider2D>().enabled = false;
    }
}
