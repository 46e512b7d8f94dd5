// Stand-in for the Unity engine: input, time and the frame loop that runs the scripts.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { Escape, LeftShift }

    // What the host set for this frame: a click or a key press or release lasts one frame, an axis holds.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool clicked;
        public static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        /// <summary>
        /// Returns the set value at once, unlike Unity, whose GetAxis smooths toward it.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        internal static void EndFrame()
        {
            clicked = false;
            pressed.Clear();
            released.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        public static void Reset()
        {
            foreach (var o in objects.ToList()) Object.Destroy(o);
            routines.Clear();
            touching.Clear();
            Input.axes.Clear();
            Input.EndFrame();
            SceneManager.Reset();
            Application.isPlaying = true;
        }

        // Runs one frame of the given length; a scene load asked for during it happens at its end.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            var due = routines.ToList();
            var live = Active<MonoBehaviour>().ToList();
            var fresh = live.Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            // Awake and Start both wait for the next frame here, while Unity calls Awake as soon
            // as the component is added to an active object.
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
            live.ForEach(b => Call(b, "Update"));
            Triggers();
            foreach (var r in due)
            {
                // Routines keep stepping while their object is inactive, unlike Unity, which stops
                // them when the object is deactivated.
                if (r.owner == null) routines.Remove(r);
                else if ((r.wait -= seconds) <= 0) Step(r);
            }
            Input.EndFrame();
            SceneManager.LoadPending();
        }

        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();

        public static void Try(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                var error = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(error.GetType().Name + ": " + error.Message);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            Try(() => more = r.body.MoveNext());
            if (!more) routines.Remove(r);
            else r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            if (b == null || !b.gameObject.activeInHierarchy) return;
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Try(() => m.Invoke(b, args));
        }

        // OnTriggerEnter2D goes to both objects in the frame in which their boxes begin to overlap.
        static void Triggers()
        {
            // Any two overlapping active boxes trigger here, with no Rigidbody2D or trigger flag
            // needed, unlike Unity.
            var colliders = Active<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (!pair.Item1.Overlaps(pair.Item2)) continue;
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    Enter(pair.Item1.gameObject, pair.Item2);
                    Enter(pair.Item2.gameObject, pair.Item1);
                }
            touching = now;
        }

        static void Enter(GameObject target, Collider2D other)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter2D", other);
        }
    }
}
