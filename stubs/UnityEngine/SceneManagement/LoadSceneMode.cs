// Part of the plain stand-in for Unity's engine API: LoadSceneMode.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
