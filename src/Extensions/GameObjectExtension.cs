using UnityEngine;

namespace elbeRo.Extensions
{
    public static class GameObjectExtension
    {
        /// <summary>
        /// Is the game object itself set active
        /// </summary>
        public static bool IsActive(this GameObject gameObject)
        {
            return gameObject.activeSelf;
        }
    }
}
