// A plain stand-in for the Unity engine: objects, components and the transform. No rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == takes a destroyed object for null, as the engine does
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Clones the object with its tag and components into the scene and runs the clone's Awake at once.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            // The clone starts active and has no children, even when the original is inactive or
            // has children, unlike Unity.
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform))) {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
            }
            Engine.Awake(clone);
            return clone;
        }

        /// <summary>The object gets no further messages, its coroutines stop and it leaves the scene.</summary>
        public static void Destroy(Object obj) {
            if (ReferenceEquals(obj, null)) return;
            // Destruction takes effect at once here, while Unity waits until the current Update
            // loop has ended.
            obj.destroyed = true;
            if (obj is GameObject go) {
                go.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(go);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A new object joins the current scene.</summary>
        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here, while Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method of that name, private or public, on every component that has it.</summary>
        public void SendMessage(string methodName, params object[] args) {
            // A method name that no component has is skipped silently here, while Unity by default
            // logs an error.
            foreach (Component c in components.ToArray()) {
                if (!destroyed) Engine.Send(c, methodName, args);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine, this);
    }

    public class Transform : Component
    {
        public Transform parent;
        /// <summary>Relative to the parent; rotation and scale aside.</summary>
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(Vector3 translation) => localPosition += translation;
    }
}
