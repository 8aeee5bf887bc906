/*
 * Gives derived behaviours cached references to their own Transform and GameObject, filled on
 * first read and kept afterwards, plus one static flag that every instance shares and that turns
 * on at application quit.
 */
using UnityEngine;

namespace elbeRo.General
{
    /// <summary>
    /// MonoBehaviour that caches its transform, rect transform and game object, and tells whether
    /// the application is shutting down.
    /// </summary>
    public abstract class CachedMonoBehaviour : MonoBehaviour
    {
        private Transform cachedTransformValue;
        private GameObject cachedGameObjectValue;

        public static bool IsApplicationShuttingDown { get; private set; }

        public Transform cachedTransform
        {
            get
            {
                // Unity's bool test also counts a destroyed object as missing, so the property
                // fetches the transform again in that case.
                if (!cachedTransformValue)
                {
                    cachedTransformValue = transform;
                }
                return cachedTransformValue;
            }
        }

        public RectTransform cachedRectTransform
        {
            // Null when the transform is not a RectTransform.
            get { return cachedTransform as RectTransform; }
        }

        public GameObject cachedGameObject
        {
            get
            {
                if (!cachedGameObjectValue)
                {
                    cachedGameObjectValue = gameObject;
                }
                return cachedGameObjectValue;
            }
        }

        protected virtual void Awake() { }

        protected virtual void OnEnable() { }

        private void OnApplicationQuit()
        {
            // Never set back to false, so it stays true once any instance has received the quit
            // message.
            IsApplicationShuttingDown = true;
        }
    }
}
