// A plain stand-in for the Unity engine, not Unity itself: time, input, logging and the frame loop
// that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame here is exactly 1/60 s times the scale; Unity's deltaTime follows the real
        /// length of each frame.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
        internal static double time, unscaledTime;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    // The host sets each frame's input through Host.Step and moves the mouse.
    public static class Input
    {
        internal static float horizontal, vertical;
        internal static bool escape, held, pressed;

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// An axis name other than these two gives 0 here, while Unity throws for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
        /// <summary>
        /// Only Escape can be down in this stub.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
        public static bool GetMouseButton(int button) => button == 0 && held;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static bool quitting { get; internal set; }
        /// <summary>
        /// Quit only sets the flag the host checks; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    public static class Debug
    {
        /// <summary>
        /// All three log levels print the same plain line here.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The host's side: the scenes in build order, prefabs, and the frame, in Unity's order: Start,
    /// physics, OnMouseDown, the host's clicks, Update, coroutines, then destruction and scene loads.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static int scene = -1;
        internal static int? loading;
        static readonly List<Action> scenes = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        static int frame;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        public static void RegisterScenes(params Action[] builds)
        {
            scenes.Clear();
            scenes.AddRange(builds);
        }

        // A fresh start at that scene: time runs at scale 1 and no input is held.
        public static void Load(int buildIndex)
        {
            Time.timeScale = 1f;
            Application.quitting = false;
            SetInput(0f, 0f, false, false);
            Build(buildIndex);
        }

        // Takes the object out of play: it stays inactive, to be copied by Instantiate.
        public static void Prefab(GameObject obj)
        {
            objects.Remove(obj);
            obj.active = false;
        }

        public static IEnumerable<GameObject> Live() => objects.Where(obj => obj.active).ToList();
        internal static IEnumerable<T> All<T>() => Live().SelectMany(obj => obj.components.OfType<T>());

        static void SetInput(float horizontal, float vertical, bool mouse0, bool escape)
        {
            Input.horizontal = horizontal;
            Input.vertical = vertical;
            Input.escape = escape;
            Input.pressed = mouse0 && !Input.held;
            Input.held = mouse0;
        }

        /// <summary>
        /// One frame of 1/60 s with this input: mouse0 is the left button held, its first frame a
        /// press; ui, the host's button clicks, runs before the Updates.
        /// </summary>
        public static void Step(float horizontal, float vertical, bool mouse0, bool escape, Action ui = null)
        {
            SetInput(horizontal, vertical, mouse0, escape);
            frame++;
            Time.time += Time.deltaTime;
            Time.unscaledTime += 1 / 60.0;
            List<MonoBehaviour> scripts = All<MonoBehaviour>().ToList();
            // Disabled scripts get Start here too; Unity waits until a script is enabled.
            foreach (MonoBehaviour script in scripts.Where(script => !script.started))
            {
                script.started = true;
                Send(script, "Start", null);
            }
            Physics();
            if (Input.pressed && Camera.main)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                CircleCollider2D hit = All<CircleCollider2D>().FirstOrDefault(collider => Apart(point, collider.transform.position) < collider.radius);
                if (hit)
                {
                    Send(hit.gameObject, "OnMouseDown", null);
                }
            }
            if (ui != null)
            {
                Logged(() => { ui(); return null; });
            }
            foreach (MonoBehaviour script in scripts.Where(script => script.gameObject.active && script.enabled))
            {
                Send(script, "Update", null);
            }
            foreach (Routine routine in routines.Where(routine => routine.frame < frame && Time.time >= routine.until).ToList())
            {
                Advance(routine);
            }
            foreach (GameObject obj in destroying.Distinct().ToList())
            {
                Remove(obj);
            }
            destroying.Clear();
            if (loading is int next)
            {
                Build(next);
            }
        }

        static void Build(int buildIndex)
        {
            foreach (GameObject obj in objects.ToList())
            {
                Remove(obj);
            }
            touching.Clear();
            loading = null;
            scene = buildIndex;
            scenes[buildIndex]();
            foreach (GameObject obj in objects.ToList())
            {
                Enter(obj);
            }
        }

        // Awake, when an active object of the scene first enters play.
        internal static void Enter(GameObject obj)
        {
            if (obj.active && !obj.awake && objects.Contains(obj))
            {
                obj.awake = true;
                Send(obj, "Awake", null);
            }
        }

        static void Remove(GameObject obj)
        {
            if (obj.awake)
            {
                Send(obj, "OnDestroy", null);
            }
            obj.destroyed = true;
            obj.components.ForEach(component => component.destroyed = true);
            objects.Remove(obj);
            routines.RemoveAll(routine => ReferenceEquals(routine.owner.gameObject, obj));
        }

        static float Apart(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        // Velocities move the bodies; colliders that start or stop overlapping get the messages.
        static void Physics()
        {
            foreach (Rigidbody2D body in All<Rigidbody2D>())
            {
                body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.deltaTime;
            }
            List<CircleCollider2D> colliders = All<CircleCollider2D>().Where(collider => collider.enabled).ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && Apart(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in now.Except(touching).ToList())
            {
                Touch(a, b, "Enter");
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in touching.Except(now).ToList())
            {
                Touch(a, b, "Exit");
            }
            touching = now;
        }

        static void Touch(CircleCollider2D a, CircleCollider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTrigger" + phase + "2D", b);
                Send(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else if (phase == "Enter")
            {
                Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
            }
        }

        static void Send(GameObject obj, string message, object argument)
        {
            if (!obj.destroyed)
            {
                foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
                {
                    Send(script, message, argument);
                }
            }
        }

        // Calls the message on the script, private or not, with or without its parameter.
        static void Send(MonoBehaviour script, string message, object argument)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                Logged(() => method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument }));
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds that many scaled seconds.
        static void Advance(Routine routine)
        {
            if (!Logged(() => routine.body.MoveNext()))
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        // An exception is printed as Unity logs it, and play goes on.
        static bool Logged(Func<object> call)
        {
            try
            {
                return call() is true;
            }
            catch (Exception error)
            {
                Exception cause = error is TargetInvocationException { InnerException: Exception inner } ? inner : error;
                Debug.LogError($"{cause.GetType().Name}: {cause.Message}");
                return false;
            }
        }
    }
}
