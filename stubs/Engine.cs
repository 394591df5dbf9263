// A plain stand-in for the Unity engine: the host's side. It holds the current scene, loads scenes that
// the host registers by name, and runs frames: Awake, Start, Update, coroutines, then 2D trigger overlaps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The fixed time of one frame, by which WaitForSeconds counts.</summary>
        public const float frameTime = 1f / 60;
        /// <summary>Builders of the scenes by name, registered by the host.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The objects of the current scene.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string sceneToLoad;

        static int frame;
        static float time => frame * frameTime;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame() {
            if (sceneToLoad != null) Load();
            frame++;
            foreach (GameObject go in Active()) Awake(go);
            foreach (GameObject go in Active()) Call(go, c => !c.started && c.awoken, c => c.started = true, "Start");
            foreach (GameObject go in Active()) Call(go, c => c.started, c => { }, "Update");
            foreach (Coroutine co in coroutines.ToArray()) {
                if (co.owner.destroyed) coroutines.Remove(co);
                else if (frame >= co.nextFrame && time >= co.wakeTime) Step(co);
            }
            Triggers();
            Input.keyDown = null;
            Input.scrollWheel = 0;
        }

        static void Load() {
            foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
            coroutines.Clear();
            touching.Clear();
            string name = sceneToLoad;
            sceneToLoad = null;
            scenes[name]();
        }

        /// <summary>Each object of the scene that is active when its turn comes.</summary>
        static IEnumerable<GameObject> Active() => objects.ToArray().Where(go => !go.destroyed && go.activeInHierarchy);

        internal static void Awake(GameObject go) => Call(go, c => !c.awoken, c => c.awoken = true, "Awake");

        static void Call(GameObject go, Func<Component, bool> due, Action<Component> mark, string message) {
            foreach (Component c in go.components.ToArray()) {
                if (go.destroyed || !go.activeInHierarchy || !due(c)) continue;
                mark(c);
                Send(c, message);
            }
        }

        /// <summary>Message methods are found by name, private or public.</summary>
        internal static void Send(Component c, string message, params object[] args) {
            if (!methods.TryGetValue((c.GetType(), message), out MethodInfo method)) {
                method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(c.GetType(), message)] = method;
            }
            method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        internal static Coroutine StartCoroutine(IEnumerator routine, MonoBehaviour owner) {
            Coroutine co = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co) {
            if (!co.routine.MoveNext()) {
                coroutines.Remove(co);
                return;
            }
            co.nextFrame = frame + 1;
            co.wakeTime = co.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>
        /// Two active colliders that begin to overlap, one of them at least with a Rigidbody2D, send
        /// OnTriggerEnter2D with the other's collider to the components of both objects.
        /// </summary>
        static void Triggers() {
            var colliders = objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<BoxCollider2D>())
                .Select(c => (box: c, body: c.GetComponent<Rigidbody2D>() != null)).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++) {
                for (int j = i + 1; j < colliders.Count; j++) {
                    BoxCollider2D a = colliders[i].box, b = colliders[j].box;
                    if (!(colliders[i].body || colliders[j].body) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (!a.destroyed && !b.destroyed) a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    if (!a.destroyed && !b.destroyed) b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b) {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int nextFrame;
        internal float wakeTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }
}
