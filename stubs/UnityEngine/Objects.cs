// Stand-in for the Unity engine, which can't be had here: the loaded scene's objects, their
// components and transform hierarchy, and messages sent by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The objects and components of that type on the active objects of the loaded scene.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return GameObject.Active().SelectMany(go => go.components.Cast<Object>().Prepend(go)).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// The loaded scene's objects; loading another scene drops them.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when the tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>
        /// The new object joins the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => SelfAndChildren().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();

        private IEnumerable<GameObject> SelfAndChildren() => transform.children.SelectMany(child => child.gameObject.SelfAndChildren()).Prepend(this);

        internal static IEnumerable<GameObject> Active() => scene.Where(go => go.activeInHierarchy).ToList();
        public static GameObject Find(string name) => Active().FirstOrDefault(go => go.name == name);
        public static GameObject FindWithTag(string tag) => Active().FirstOrDefault(go => go.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(go => go.tag == tag).ToArray();

        /// <summary>
        /// The options are ignored: with RequireReceiver, Unity logs an error when no behaviour has
        /// the method, while this stub stays silent.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options) => Send(methodName, null);

        /// <summary>
        /// Calls the method on every MonoBehaviour of this object that has it.
        /// </summary>
        internal void Send(string methodName, object argument)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, argument);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls the method by name, private ones too, with the argument where it takes one.
        /// </summary>
        internal void Call(string methodName, object argument)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>
        /// The world position and rotation stay as they were.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 oldPosition = position;
            Quaternion oldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = oldPosition;
            rotation = oldRotation;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        /// <summary>
        /// Only direct children are matched, by exact name; Unity's Transform.Find also takes a
        /// path such as a/b.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(child => child.name == name);
        public Transform GetChild(int index) => children[index];
    }

    /// <summary>
    /// Here it is a component beside the Transform, not a kind of Transform that replaces it as in
    /// Unity. The rect also assumes a centred pivot.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
