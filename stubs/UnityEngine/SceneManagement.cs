// Stand-in for the Unity engine: scenes, loaded at the end of the frame that asks for them.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        // The host builds the loaded scene's objects here.
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            foreach (var o in Engine.objects.ToList()) if (!Root(o).kept) Object.Destroy(o);
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active);
        }

        static GameObject Root(GameObject o) => o.transform.parent is null ? o : Root(o.transform.parent.gameObject);

        internal static void Reset()
        {
            active = default;
            pending = null;
            sceneLoaded = null;
        }
    }
}
