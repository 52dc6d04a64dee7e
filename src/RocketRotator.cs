/*
 * Each physics step, turns this object to match the rocket's current heading relative to the
 * heading it had at Start.
 */
using UnityEngine;

public class RocketRotator : MonoBehaviour
{
    private GameObject rocket;
    private Vector2 initialVector;
    private RocketMovement movement;

    // Use this for initialization
    void Start()
    {
        rocket = GameObject.FindWithTag("RocketTag");
        movement = rocket.GetComponent<RocketMovement>();
        initialVector = movement.movementVector.normalized;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Vector2 currVector = movement.movementVector.normalized;
        float dotProduct = Vector2.Dot(initialVector, currVector);

        float cross = currVector.x * initialVector.y - initialVector.x * currVector.y;
        Debug.DrawLine(rocket.transform.position, movement.movementVector.normalized, Color.green);

        // The signed angle comes from atan2 of the cross and dot products. For an initial heading
        // (0,1) and a current heading (1,0): dot 0, cross 1, atan2 gives π/2, negated to -π/2.
        float angle = -Mathf.Atan2(cross, dotProduct);

        this.transform.rotation = new Quaternion(Mathf.Cos(angle / 2), Mathf.Sin(angle / 2) * 1, 0, 0);
        // A further 180° turn about z is added after the computed rotation.
        this.transform.Rotate(Vector3.forward * 180);
    }
}
