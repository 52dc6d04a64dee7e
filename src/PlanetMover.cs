/*
 * While the component is enabled, which is only in editing mode, it moves this planet to the first
 * touch's world position whenever that point lies on the planet's collider, and tells the camera
 * to stop panning.
 */
using UnityEngine;

public class PlanetMover : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 5f));
            // OverlapPoint returns a single collider, so the planet moves only when its own
            // collider is the one returned.
            if (this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(new Vector2(touchPos.x, touchPos.y)))
            {
                GameObject.Find("Main Camera").GetComponent<CameraMovement>().SendMessage("DisableMove", SendMessageOptions.DontRequireReceiver);
                this.transform.position = touchPos;
            }
        }
    }
}
