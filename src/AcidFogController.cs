/*
 * While the rocket's collider is inside this fog and fog updates are on, each physics step takes
 * durabilityFactor off the rocket's durability and writes the result into the progress bar.
 * Entering and leaving are recognised by the "RocketColliderTag" tag, and they also start and stop
 * this object's audio. Updates begin switched off. EnableFog and OnResume turn them on, and
 * DisableFog, OnPause and OnLevelEnding turn them off. Editor calls ResetTrigger and
 * ResetDurability to restore the state between flights.
 */
using UnityEngine;

public class AcidFogController : MonoBehaviour, IFog
{
    private GameObject rocket;
    private GameObject progressBar;
    private AudioSource audioSource;
    [Range(0F, 1F)]
    public float durabilityFactor;

    private bool triggered = false;
    /// <summary>
    /// Starts true so that no durability is lost before EnableFog is called.
    /// </summary>
    private bool stopUpdate = true;

    // Use this for initialization
    void Start()
    {
        rocket = GameObject.FindWithTag("RocketTag");
        progressBar = GameObject.FindWithTag("ProgressBarTag");
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!stopUpdate)
            if (triggered)
            {
                float durability = rocket.GetComponent<RocketMovement>().DecreaseDurability(durabilityFactor);
                // The cast truncates, so a durability of 99.5 shows as 99 on the bar.
                progressBar.GetComponent<ProgressBarBehaviour>().Value = (int)durability;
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
        // Reuses the exit handler with the rocket's first child collider, so the flag clears and
        // the sound stops even without a physics exit event.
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
    public void ResetDurability()
    {
        RocketMovement movement = rocket.GetComponent<RocketMovement>();
        progressBar.GetComponent<ProgressBarBehaviour>().Value = RocketMovement.MAX_DURABILITY;
        movement.ResetDurability();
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
