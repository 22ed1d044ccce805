// Stand-in for Unity's UnityEngine.SceneManagement: scenes are the builders the host registered (EngineHost).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Only name and buildIndex exist here, and buildIndex is the name's place in the host's
    /// registered scene list; Unity's Scene also has members such as path and isLoaded.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get { return EngineHost.sceneNames.IndexOf(name); } }
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() { return new Scene { name = active }; }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(sceneName, mode, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            return Queue(sceneName, mode, op) ? op : null;
        }

        static string NameOf(int index)
        {
            return index >= 0 && index < EngineHost.sceneNames.Count ? EngineHost.sceneNames[index] : "#" + index;
        }

        // The load itself happens at the end of the frame (EngineHost.ProcessLoads).
        static bool Queue(string sceneName, LoadSceneMode mode, AsyncOperation op)
        {
            if (!EngineHost.sceneNames.Contains(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return false;
            }
            EngineHost.pendingLoads.Add(new EngineHost.SceneLoad { name = sceneName, mode = mode, op = op });
            return true;
        }
    }
}
