// Part of the plain stand-in for Unity's engine API: Scene, a handle on a scene by its name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_Name;

        public string name => m_Name;
        public bool isLoaded => m_Name != null && SceneManager.s_Loaded.Contains(m_Name);
    }
}
