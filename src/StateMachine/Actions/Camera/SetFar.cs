/*
 * On state entry, sets the target camera's far clip plane from the float parameter. Geometry
 * farther from the camera than this many world units is not drawn.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Set Far Clip Plane")]
    public sealed class SetFar : AbstractCameraAction
    {
        [SerializeField]
        private FloatParameter far;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                cam.farClipPlane = far;
            }
        }
    }
}
