// Stand-in for the Unity engine: the objects, components and values that the game's scripts use.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            // Destruction happens at once here, so the object equals null right away; Unity delays
            // it until after the current Update loop.
            obj.destroyed = true;
            if (obj is not GameObject go) return;
            Engine.objects.Remove(go);
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in Engine.objects.Where(o => ReferenceEquals(o.transform.parent, go.transform)).ToList()) Destroy(child);
        }

        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Active<T>().FirstOrDefault(c => !c.destroyed);

        // As in the engine, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool Dead(Object o) => o is null || o.destroyed;
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        // As in the engine, only a component type or an interface can be asked for.
        public T GetComponent<T>()
        {
            if (!typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsInterface)
                throw new ArgumentException(typeof(T).Name + " is not a component type");
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only whole names match here, while Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }

        public void Rotate(float x, float y, float z) =>
            eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        /// <summary>
        /// Positions here are not relative to the parent, so a child does not move with it, unlike
        /// Unity's Transform.
        /// </summary>
        public void SetParent(Transform p) => parent = p;
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        // The parameters set, kept so that they can be read back.
        public Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    // A box of the given size around its object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Resources
    {
        // A file Resources/<path>.<any extension> beside the build's output, or null.
        public static T Load<T>(string path) where T : Object, new()
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var found = Directory.Exists(dir) && Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length > 0;
            return found ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Quit tells the host to end.
        public static bool isPlaying = true;
        public static void Quit() => isPlaying = false;
    }
}
