// Part of the plain stand-in for Unity's engine API: SceneManager. Scenes are names the host's part registers
// (Unity's build settings); loading one marks it loaded, and a single load unloads the others and destroys
// the root GameObjects not kept with DontDestroyOnLoad, then sceneLoaded is raised.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        public const string FirstScene = "SampleScene";

        internal static readonly List<string> s_Registered = new List<string> { FirstScene };
        internal static readonly List<string> s_Loaded = new List<string> { FirstScene };
        internal static string s_Active = FirstScene;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The host's part: adds a scene to the build settings.
        public static void RegisterScene(string sceneName)
        {
            if (!s_Registered.Contains(sceneName)) s_Registered.Add(sceneName);
        }

        public static Scene GetActiveScene() => new Scene { m_Name = s_Active };

        public static Scene GetSceneByName(string name) => new Scene { m_Name = s_Loaded.Contains(name) ? name : null };

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!s_Registered.Contains(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject root in SceneRoots.s_Roots.ToArray())
                {
                    if (!root.m_DontDestroyOnLoad) Object.Destroy(root);
                }
                s_Loaded.Clear();
                s_Active = sceneName;
            }
            if (!s_Loaded.Contains(sceneName)) s_Loaded.Add(sceneName);
            sceneLoaded?.Invoke(new Scene { m_Name = sceneName }, mode);
            return new AsyncOperation();
        }

        internal static void Reset()
        {
            s_Registered.Clear();
            s_Registered.Add(FirstScene);
            s_Loaded.Clear();
            s_Loaded.Add(FirstScene);
            s_Active = FirstScene;
            sceneLoaded = null;
        }
    }
}
