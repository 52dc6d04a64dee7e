// Stand-in for the Unity engine, which can't be had here: 2D physics between circle colliders,
// with trigger and collision callbacks. Rigidbodies keep their constraints and are not simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal Vector2 center => transform.position;
        internal bool live => enabled && gameObject.activeInHierarchy;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePosition = 3,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public static class Physics2D
    {
        /// <summary>
        /// The pairs that overlapped at the last step.
        /// </summary>
        internal static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        private static List<CircleCollider2D> Live() => GameObject.scene.SelectMany(go => go.components.OfType<CircleCollider2D>()).Where(c => c.live).ToList();

        public static Collider2D OverlapPoint(Vector2 point) => Live().FirstOrDefault(c => (point - c.center).magnitude <= c.radius);

        internal static void Step()
        {
            List<CircleCollider2D> live = Live();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if ((live[i].center - live[j].center).magnitude < live[i].radius + live[j].radius)
                        now.Add((live[i], live[j]));
            foreach (var (a, b) in now)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    if (!touching.Contains((a, b)))
                        SendBoth(a, b, "OnTriggerEnter2D", a, b);
                }
                else
                {
                    string message = touching.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                    SendBoth(a, b, message, new Collision2D { gameObject = a.gameObject }, new Collision2D { gameObject = b.gameObject });
                }
            }
            // A pair dropped because a collider was switched off gets no exit.
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && a.live && b.live)
                    SendBoth(a, b, "OnTriggerExit2D", a, b);
            touching = now;
        }

        /// <summary>
        /// Each side is told about the other.
        /// </summary>
        private static void SendBoth(CircleCollider2D a, CircleCollider2D b, string message, object aside, object bside)
        {
            a.gameObject.Send(message, bside);
            b.gameObject.Send(message, aside);
        }
    }
}
