/*
 * Fails the level once the rocket is inside this fog while updates are on: the next physics step
 * stops the rocket and loads FailScene. Entering and leaving are tracked by tag. Updates begin
 * switched off and are changed by EnableFog and DisableFog and by the pause and level-ending
 * messages.
 */
using UnityEngine;

public class OrangeFogController : MonoBehaviour, IFog
{
    private GameObject rocket;
    private bool triggered = false;
    private bool stopUpdate = true;
    // Use this for initialization
    void Start()
    {
        rocket = GameObject.FindWithTag("RocketTag");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // The check runs in FixedUpdate, so the failure happens on the first physics step after
        // the rocket enters.
        if(! stopUpdate)
            if (triggered)
            {
                rocket.GetComponent<RocketMovement>().StopRocket();
                Application.LoadLevel("FailScene");
            }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "RocketColliderTag")
            triggered = true;
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "RocketColliderTag")
            triggered = false;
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
