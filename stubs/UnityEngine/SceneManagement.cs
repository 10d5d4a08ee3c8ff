// Stand-in for the Unity engine: scene loading. Scenes are not written, so a loaded scene is empty;
// the load takes effect at the end of the frame, and the last call in a frame stands.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        public int buildIndex => Array.IndexOf(Host.BuildScenes, name);
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };

        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(Host.BuildScenes[sceneBuildIndex]);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            var operation = new AsyncOperation();
            Host.loads.Add(operation);
            return operation;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }

        public float progress => isDone ? 1f : 0f;
    }
}
