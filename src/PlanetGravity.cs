/*
 * Pulls the rocket toward this planet while the rocket's collider is inside the planet's trigger.
 * It uses Newton's law of gravitation, with a planet mass of weightInMillions times one million
 * and the rocket's weight. Each physics step the force, pointed at the planet, is added to the
 * rocket's accumulator. Editor switches gravity with EnableGravity and DisableGravity, and the
 * pause and level-ending messages change the same flag.
 */
using UnityEngine;

public class PlanetGravity : MonoBehaviour
{
    public float weightInMillions;
    private GameObject rocket;
    private static int ONE_MILLION = 1000000;
    private static double GRAVITY_CONST = 6.67E-11;
    private bool triggered;
    /// <summary>
    /// Unlike the fogs, gravity starts on; Editor's Start calls DisableGravity.
    /// </summary>
    private bool gravityEnabled = true;
    // Use this for initialization
    void Start()
    {
        if (rocket == null)
        {
            rocket = GameObject.FindWithTag("RocketTag");
        }
    }

    void FixedUpdate()
    {
        if (gravityEnabled)
            if (triggered)
            {
                Vector2 position = GetPositionVector();
                float gravityForce = GetGravityForce(position);
                rocket.GetComponent<RocketMovement>()
                        .accumulateVector(gravityForce * (position.normalized));
            }
    }

    private float GetGravityForce(Vector2 position)
    {
        float distance = position.magnitude;
        // With rocket weight 1, weightInMillions 1000 and distance 2: 6.67e-11 × 1e9 / 4 ≈ 0.0167.
        // At a distance of zero the division gives an infinite result.
        return (float) (GRAVITY_CONST * rocket.GetComponent<RocketMovement>().weight * weightInMillions * ONE_MILLION) / (distance * distance);
    }

    private Vector2 GetPositionVector()
    {
        // Points from the rocket to the planet, so the normalized vector pulls the rocket toward
        // the planet.
        return this.transform.position - rocket.transform.position;
    }
    public void EnableGravity()
    {
        gravityEnabled = true;
        this.GetComponent<Collider2D>().enabled = true;
    }

    public void DisableGravity()
    {
        gravityEnabled = false;
        this.GetComponent<Collider2D>().enabled = false;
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

    public void ResetTrigger()
    {
        OnTriggerExit2D(rocket.GetComponentInChildren<Collider2D>());
    }

    void OnPause()
    {
        gravityEnabled = false;
    }
    void OnResume()
    {
        gravityEnabled = true;
    }
    void OnLevelEnding()
    {
        gravityEnabled = false;
    }
}
