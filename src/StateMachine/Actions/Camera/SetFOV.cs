/*
 * On state entry, sets the target camera's vertical field of view, in degrees, from the float
 * parameter. This field of view only changes the image for a perspective camera.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Set Field of View")]
    public sealed class SetFOV : AbstractCameraAction
    {
        [SerializeField]
        private FloatParameter fov;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                cam.fieldOfView = fov;
            }
        }
    }
}
