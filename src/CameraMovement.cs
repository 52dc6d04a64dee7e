/*
 * Pans and pinch-zooms an orthographic camera from touch input while keeping its view inside a
 * boundary object's renderer. A one-finger drag faster than swipeMinimumMagnitude moves the camera
 * opposite to the finger. A two-finger move changes orthographicSize by how much the finger
 * spacing changed. After every change the position is clamped to bounds, which RecalculateBounds
 * derives from the boundary size and the current zoom. A DisableMove message suspends all touch
 * handling for 60 frames.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public GameObject boundaryObject;
    /// <summary>
    /// x and y are the largest absolute camera position allowed on each axis, and z is the largest
    /// allowed orthographic size.
    /// </summary>
    private Vector3 bounds;
    private bool disabledMove;
    /// <summary>
    /// Counts Update frames while movement is disabled.
    /// </summary>
    private int disabledMovementCounter;

    public float swipeMinimumMagnitude = 15f;
    public float swipeSpeed = 0.1f;
    public float zoomSpeed = 0.25f;
    public float zoomLowerBound = 2f;

    // Use this for initialization
    void Start()
    {
        //Collect boundaries of map
        RecalculateBounds();
    }

    // Update is called once per frame
    void Update()
    {
        if (!disabledMove)
        {
            if (Input.touchCount == 1 &&
                Input.GetTouch(0).phase == TouchPhase.Moved &&
                Input.GetTouch(0).deltaPosition.magnitude > swipeMinimumMagnitude)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                // Negated so the view follows the finger: a delta of (20, 0) with swipeSpeed 0.1
                // moves the camera by -2 on x.
                this.transform.Translate(-touchDeltaPosition.x * swipeSpeed, -touchDeltaPosition.y * swipeSpeed, 0);
                CheckReturnToBounds();
            }
            if (Input.touchCount == 2)
            {
                // Store both touches.
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                if (touchZero.phase == TouchPhase.Moved && touchOne.phase == TouchPhase.Moved)
                {
                    // This holds the current distance vector between the fingers; the next
                    // vector is the one from the previous frame.
                    Vector2 touchDeltaPosition = touchZero.position - touchOne.position;

                    // The previous frame's spacing is rebuilt by subtracting each touch's delta
                    // from its current position.
                    Vector2 prevTouchDeltaPos = (touchZero.position - touchZero.deltaPosition)
                            - (touchOne.position - touchOne.deltaPosition);
                    // Find the magnitude of the vector (the distance) between the touches in each frame.
                    float diff = (touchDeltaPosition.magnitude - prevTouchDeltaPos.magnitude) * zoomSpeed;
                    // A positive diff (fingers spreading apart) lowers the size, which zooms in.
                    // The checks use the full diff, but only a quarter of it is applied. With size
                    // 5, diff 4 and bounds.z 10, the result 1 falls below zoomLowerBound 2, so the
                    // size becomes 2.
                    if (GetComponent<Camera>().orthographicSize - diff < bounds.z)
                    {
                        if (GetComponent<Camera>().orthographicSize - diff > zoomLowerBound)
                            GetComponent<Camera>().orthographicSize -= diff * 0.25f;
                        else
                            GetComponent<Camera>().orthographicSize = zoomLowerBound;
                    }
                    else
                        GetComponent<Camera>().orthographicSize = bounds.z;
                    // The visible half-width and half-height depend on the size, so the bounds are
                    // recomputed before the position is clamped again.
                    RecalculateBounds();
                    CheckReturnToBounds();
                }
            }
        }
        else
        {
            disabledMovementCounter++;
            // The length of the pause is counted in frames, so its duration depends on the frame
            // rate.
            if (disabledMovementCounter >= 60)
            {
                disabledMovementCounter = 0;
                disabledMove = false;
            }
        }
    }

    private void RecalculateBounds()
    {
        // For a 40 by 20 boundary, size 5 and aspect 2: x = 20 - 10 = 10, y = 10 - 5 = 5, z =
        // min(20, 10) = 10.
        bounds = new Vector3(boundaryObject.GetComponent<Renderer>().bounds.size.x / 2 - GetComponent<Camera>().orthographicSize * GetComponent<Camera>().aspect,
                                boundaryObject.GetComponent<Renderer>().bounds.size.y / 2 - GetComponent<Camera>().orthographicSize,
                                Mathf.Min(boundaryObject.GetComponent<Renderer>().bounds.size.x / 2, boundaryObject.GetComponent<Renderer>().bounds.size.y / 2));
    }

    private void CheckReturnToBounds()
    {
        if (transform.position.x > bounds.x)
            transform.position = new Vector3(bounds.x, transform.position.y, transform.position.z);
        if (transform.position.y > bounds.y)
            transform.position = new Vector3(transform.position.x, bounds.y, transform.position.z);
        if (transform.position.x < -bounds.x)
            transform.position = new Vector3(-bounds.x, transform.position.y, transform.position.z);
        if (transform.position.y < -bounds.y)
            transform.position = new Vector3(transform.position.x, -bounds.y, transform.position.z);
    }

    /// <summary>
    /// PlanetMover sends this by message while a planet is dragged, so the same touch does not also
    /// pan. Each call restarts the 60-frame count.
    /// </summary>
    void DisableMove()
    {
        disabledMove = true;
        disabledMovementCounter = 0;
    }
}
