// Part of the plain stand-in for Unity's engine API: UnityAction, the delegate of the engine's callbacks (here only
// the two-argument one SceneManager.sceneLoaded takes).
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
