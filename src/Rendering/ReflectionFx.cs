/*
 * Planar reflections on a camera: keeps the transforms of the reflective objects in view (ReflectiveObject adds and
 * removes itself) and the quality that the game's settings choose for the reflection.
 */
namespace elbeRo.Rendering
{
    using System.Collections.Generic;
    using UnityEngine;

    [AddComponentMenu("elbeRo/Rendering/ReflectionFx")]
    [RequireComponent(typeof(Camera))]
    public class ReflectionFx : MonoBehaviour
    {
        #region Public Enums
        public enum Quality
        {
            Low,
            Medium,
            High
        }
        #endregion

        #region Private Fields
        [SerializeField]
        private Quality quality = Quality.Medium;

        private List<Transform> reflectiveObjects = new List<Transform>();
        #endregion

        #region Public Properties
        public Quality QualitySetting
        {
            get { return this.quality; }
            set { this.quality = value; }
        }
        #endregion

        #region Public Methods
        public void AddReflectiveObject(Transform reflectiveObject)
        {
            if (!this.reflectiveObjects.Contains(reflectiveObject))
            {
                this.reflectiveObjects.Add(reflectiveObject);
            }
        }

        public void RemoveReflectiveObject(Transform reflectiveObject)
        {
            this.reflectiveObjects.Remove(reflectiveObject);
        }
        #endregion
    }
}
