using elbeRo.General;
using UnityEngine;

namespace elbeRo.Singleton
{
    /// <summary>
    /// MonoBehaviour with a single instance: the first one awake keeps the place, later ones destroy
    /// their game object. Instance finds one in the scene, or creates it.
    /// </summary>
    public abstract class MonoBehaviourSingleton<T> : CachedMonoBehaviour, ISingleton where T : MonoBehaviour, ISingleton
    {
        private static T instance;

        protected virtual bool DoNotDestroyOnLoad { get { return true; } }

        public static T Instance
        {
            get
            {
                if (!instance)
                {
                    instance = FindObjectOfType<T>();
                    if (!instance && !IsApplicationShuttingDown)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            if (instance && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            instance = this as T;
            if (DoNotDestroyOnLoad)
            {
                DontDestroyOnLoad(gameObject);
            }
        }
    }
}
