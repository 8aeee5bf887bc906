/*
 * On state entry, sets which layers the target camera renders from a layer mask chosen in the
 * inspector.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Set Culling Mask")]
    public sealed class SetCullingMask : AbstractCameraAction
    {
        /// <summary>
        /// The default ~0 sets every bit, so every layer is rendered until the mask is narrowed in
        /// the inspector.
        /// </summary>
        [SerializeField]
        private LayerMask cullingMask = ~0;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                cam.cullingMask = cullingMask;
            }
        }
    }
}
