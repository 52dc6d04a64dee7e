// Stand-in for the Unity engine, which can't be had here: the frame loop, scene loading, time,
// touches and an orthographic camera. The host lays out scenes and runs frames through it.
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        private static string pendingLevel;
        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// A folder that the host can set; by default the one the program runs from.
        /// </summary>
        public static string persistentDataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>
        /// The scene loads at the end of the running frame, or at the start of the next one when
        /// asked between frames.
        /// </summary>
        public static void LoadLevel(string name) => pendingLevel = name;

        /// <summary>
        /// Runs one frame: Start on each behaviour not yet started, then FixedUpdate, then one
        /// physics step with its callbacks, then Update.
        /// </summary>
        public static void Frame()
        {
            LoadPendingLevel();
            Each("Start", true);
            Each("FixedUpdate", false);
            Physics2D.Step();
            Each("Update", false);
            LoadPendingLevel();
        }

        /// <summary>
        /// Calls the method on each enabled behaviour of the active objects: on those not yet
        /// started when starting, else on the started ones.
        /// </summary>
        private static void Each(string methodName, bool starting)
        {
            foreach (MonoBehaviour behaviour in GameObject.scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started != starting)
                {
                    behaviour.started = true;
                    behaviour.Call(methodName, null);
                }
            }
        }

        private static void LoadPendingLevel()
        {
            if (pendingLevel == null)
                return;
            loadedLevelName = pendingLevel;
            pendingLevel = null;
            GameObject.scene.Clear();
            Physics2D.touching.Clear();
            SceneManager.builders[loadedLevelName]();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each frame is one fixed step.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        /// <summary>
        /// The touches of the coming frames; the host sets them.
        /// </summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled);

        /// <summary>
        /// Orthographic: the screen's pixels span the view, and z is the distance in front of the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 offset = new Vector3((2 * position.x / Screen.width - 1) * orthographicSize * aspect, (2 * position.y / Screen.height - 1) * orthographicSize, position.z);
            return transform.position + transform.rotation * offset;
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Nothing is drawn; the host sets the bounds.
        /// </summary>
        public Bounds bounds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// Nothing is drawn.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
