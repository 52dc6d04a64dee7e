using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves the rocket each physics step by a velocity nudged by averaged planet forces, and tracks
/// its durability.
/// </summary>
public class RocketMovement : MonoBehaviour
{
    public Vector2 movementVector = Vector2.up * 0.1f;
    private Vector2 baseMovementVector;
    public float weight;
    public const int MAX_DURABILITY = 100;
    public const float MIN_SPEED = 0.02f;
    private float durability;
    /// <summary>
    /// Last position vector
    /// </summary>
    private Vector3 lastPosition = Vector3.zero;
    /// <summary>
    /// Accumulated delta vectors
    /// </summary>
    public IList<Vector2> accumulator = new List<Vector2>();
    /// <summary>
    /// Computed delta vectors for pathline
    /// </summary>
    private Vector2 computed;
    /// <summary>
    /// Determines if movement is enabled
    /// </summary>
    private bool movementEnabled;
    private bool paused;

    /// <summary>
    /// Constant, that determines how quickly does speed fade
    /// </summary>
    static float DECREASING_DELTA = 0.993f;

    // Use this for initialization
    void Start()
    {
        GameObject colliderGO = GameObject.FindWithTag("RocketColliderTag");
        // The start direction follows the collider child's rotation. The base copy is what
        // ResetMovement restores.
        baseMovementVector = movementVector = colliderGO.transform.localRotation * movementVector;
        durability = MAX_DURABILITY;

    }

    public void StartRocket()
    {
        movementEnabled = true;
    }

    public void StopRocket()
    {
        movementEnabled = false;
    }

    /// <summary>
    /// Moves the rocket by the accumulated forces while movement is enabled and the game is not paused
    /// </summary>
    void FixedUpdate()
    {
        if (movementEnabled)
        {
            if (!paused)
            {
                // Forces gathered since the last step are averaged and then added to the velocity.
                computed = ComputeDeltaVector();
                movementVector += computed;
                this.transform.Translate(movementVector);
                CheckSpeed();
                // The position is stored after the check, so the next check measures one step of
                // travel.
                lastPosition = this.transform.position;
            }
        }
    }

    /// <summary>
    /// If speed decreases and becomes equal to zero, the game resets its state
    /// </summary>
    private void CheckSpeed()
    {
        // On the first step lastPosition is zero, so the distance is measured from the origin.
        float traveledDistance = (this.transform.position - lastPosition).magnitude;
        // A step of 0.02 units or less counts as stalled and fails the level.
        if (traveledDistance <= MIN_SPEED)
        {
            Application.LoadLevel("FailScene");
        }
    }
    
    /// <summary>
    /// Retrieves vector local to the rocket. If you use this method when OnTriggerTouch is thrown, 
    /// Then the vector retrieved will value of interaction between the rocket and planet
    /// </summary>
    /// <returns></returns>
    public Vector2 GetComputedVector()
    {
        return computed;
    }

    /// <summary>
    /// Function to accumulate delta vector
    /// </summary>
    public void accumulateVector(Vector2 vector)
    {
        // Each planet adds one entry per step. Averaging over them means two equal planets pull no
        // harder than one.
        accumulator.Add(vector * Time.deltaTime);
    }

    /// <summary>
    /// Computes mathematical average of all accumulated vectors
    /// </summary>
    /// <returns></returns>
    private Vector2 ComputeDeltaVector()
    {
        Vector2 result = new Vector2();
        foreach (Vector2 vector in accumulator)
        {
            result += vector;
        }
        int count = accumulator.Count;
        if (count > 0)
        {
            // With no entries the result stays zero and nothing is divided.
            result /= count;
        }
        accumulator.Clear();
        return result;
    }

    public void DecreaseSpeed()
    {
            if (movementVector.x != 0 || movementVector.y != 0)
            {
                movementVector.x = movementVector.x * DECREASING_DELTA;
                movementVector.y = movementVector.y * DECREASING_DELTA;
            }
            else
                movementVector = new Vector2();
    }

    /// <summary>
    /// Durability is clamped at 0. For example, 0.3 minus 0.5 returns 0.
    /// </summary>
    public float DecreaseDurability(float delta)
    {
        float currentDurability = durability - delta;
        if (currentDurability < 0)
            return durability = 0;
        return durability = currentDurability;
    }


    public void ResetMovement()
    {
        movementVector = baseMovementVector;
        // A new list drops forces queued during the cancelled flight.
        accumulator = new List<Vector2>();
    }

    void OnPause()
    {
        paused = true;
    }
    void OnResume()
    {
        paused = false;
    }
    void OnLevelEnding()
    {
        movementEnabled = false;
    }

    public void ResetDurability()
    {
        durability = MAX_DURABILITY;
    }
}
