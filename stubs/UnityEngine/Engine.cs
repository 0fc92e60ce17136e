// Stand-in for the Unity engine: the host's part. A host builds a scene in code (inactive, fields set,
// then activated, as a scene load does), runs frames and clears the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A scene load; with no scene files it is done at once.
    /// </summary>
    public sealed class AsyncOperation
    {
    }

    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frameCount;

        /// <summary>
        /// Runs one frame of deltaTime seconds: Start, FixedUpdate, trigger entries, Update, coroutines,
        /// then what was destroyed goes.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Send("FixedUpdate");
            Triggers();
            Send("Update");
            foreach (Routine routine in routines.ToArray())
            {
                routine.Resume();
            }
            foreach (Object o in doomed)
            {
                o.destroyed = true;
                if (o is GameObject gameObject)
                {
                    gameObject.transform.SetParent(null);
                    roots.Remove(gameObject.transform);
                    gameObject.MarkDestroyed();
                }
                else
                {
                    ((Component)o).gameObject.components.Remove((Component)o);
                }
            }
            doomed.Clear();
            Input.EndFrame();
        }

        /// <summary>
        /// Empties the scene and sets time, input, cursor and the application's requests back.
        /// </summary>
        public static void Clear()
        {
            roots.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0f;
            Input.Clear();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.requestedLevels.Clear();
            Application.quitRequested = false;
        }

        /// <summary>
        /// The components of type T on active objects, in hierarchy order.
        /// </summary>
        internal static IEnumerable<T> Components<T>() => roots.ToArray().SelectMany(r => r.gameObject.GetComponentsInChildren<T>());

        /// <summary>
        /// Wakes the components of an object and its descendants that are active in the hierarchy.
        /// </summary>
        internal static void Awaken(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components.ToArray().Where(c => !c.awoken))
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            routine.Step();
            return new Coroutine();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().ToArray())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Calls the message's method by name, public or not, declared on the type or a base type.
        /// </summary>
        static void Send(Component component, string message, params object[] args)
        {
            System.Type type = component.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (System.Type t = type; method == null && t != typeof(Component); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// A body (an object with a Rigidbody) whose collider starts to overlap a trigger collider
        /// gets OnTriggerEnter(trigger).
        /// </summary>
        static void Triggers()
        {
            BoxCollider[] colliders = Components<BoxCollider>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (BoxCollider body in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
            {
                foreach (BoxCollider trigger in colliders.Where(c => c.isTrigger && c.gameObject != body.gameObject && c.Overlaps(body)))
                {
                    now.Add((body, trigger));
                    if (!touching.Contains((body, trigger)))
                    {
                        foreach (MonoBehaviour behaviour in body.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        {
                            Send(behaviour, "OnTriggerEnter", trigger);
                        }
                    }
                }
            }
            touching = now;
        }

        /// <summary>
        /// A coroutine: null waits a frame, WaitForSeconds its time in game seconds, anything else a
        /// frame. It ends when its object is no longer active.
        /// </summary>
        sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            float resumeAt;
            int yieldedIn;

            internal void Step()
            {
                if (!body.MoveNext())
                {
                    routines.Remove(this);
                    return;
                }
                yieldedIn = frameCount;
                resumeAt = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            }

            internal void Resume()
            {
                if (owner == null || !owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(this);
                }
                else if (yieldedIn < frameCount && Time.time >= resumeAt)
                {
                    Step();
                }
            }
        }
    }
}
