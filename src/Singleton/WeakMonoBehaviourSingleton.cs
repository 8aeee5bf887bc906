/*
 * Variant of MonoBehaviourSingleton whose DoNotDestroyOnLoad property always returns false.
 */
namespace elbeRo.Singleton
{
    public class WeakMonoBehaviourSingleton<T> : MonoBehaviourSingleton<T> where T:UnityEngine.MonoBehaviour, ISingleton
    {
        protected override bool DoNotDestroyOnLoad { get { return false; } }
    }
}
