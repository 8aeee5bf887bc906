/*
 * Registers this object's cached transform with the ReflectionFx on the main camera while the
 * object is enabled, and unregisters it on disable.
 */
namespace elbeRo.Rendering
{
    using elbeRo.General;
    using UnityEngine;

    [AddComponentMenu("elbeRo/Rendering/ReflectiveObject")]
    public class ReflectiveObject : CachedMonoBehaviour
    {
        #region Protected Methods
        protected override void OnEnable() 
        {
			base.OnEnable();
			
            var reflectionFx = Camera.main ? Camera.main.GetComponent<ReflectionFx>() : null;
            if (reflectionFx)
            {
                reflectionFx.AddReflectiveObject(this.cachedTransform);
            }
        }
        #endregion

        #region Private Methods
        private void OnDisable()
        {
            // Skipped during shutdown and when no main camera exists, so teardown never looks up a
            // missing camera or component.
            if (Camera.main && !IsApplicationShuttingDown)
            {
                var reflectionFx = Camera.main.GetComponent<ReflectionFx>();
                if (reflectionFx)
                {
                    reflectionFx.RemoveReflectiveObject(this.cachedTransform);
                }
            }
        }
        #endregion
    }
}
