/*
 * On state entry, sets the target camera's depth from the int parameter. Cameras with a higher
 * depth draw after, and so on top of, those with a lower depth.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Set Depth")]
    public sealed class SetDepth : AbstractCameraAction
    {
        [SerializeField]
        private IntParameter depth;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                // The int parameter is implicitly converted, and Unity stores depth as a float.
                cam.depth = depth;
            }
        }
    }
}
