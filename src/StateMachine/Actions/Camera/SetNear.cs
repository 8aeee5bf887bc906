/*
 * On state entry, sets the target camera's near clip plane from the float parameter. Geometry
 * closer to the camera than this many world units is cut away.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Set Near Clip Plane")]
    public sealed class SetNear : AbstractCameraAction
    {
        [SerializeField]
        private FloatParameter near;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                cam.nearClipPlane = near;
            }
        }
    }
}
