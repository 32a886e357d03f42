// A stand-in of the Unity engine that lets these scripts run off the engine: scenes and their
// loading. A scene's objects come from the host's sceneLoaded handler, not from scene files.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name => Host.scenes[buildIndex];
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);

        public static void LoadScene(string sceneName) => Load(Array.IndexOf(Host.scenes, sceneName), sceneName);

        // Drops the old scene's objects but those kept by DontDestroyOnLoad; their behaviours get
        // OnDisable. A scene outside the build list loads nothing.
        private static void Load(int buildIndex, object asked)
        {
            if (buildIndex < 0 || buildIndex >= Host.scenes.Length)
            {
                Console.WriteLine($"Error: scene '{asked}' couldn't be loaded: it is not in the build list");
                return;
            }
            foreach (GameObject gameObject in GameObject.all.Where(g => !g.kept).ToList())
            {
                GameObject.all.Remove(gameObject);
                gameObject.SetActive(false);
            }
            activeScene = new Scene { buildIndex = buildIndex };
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}
