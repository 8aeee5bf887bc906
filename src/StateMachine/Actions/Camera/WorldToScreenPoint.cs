/*
 * On state entry, projects a world position, read from the viewportPoint parameter, to screen
 * pixels with the target camera, and writes the result into the worldPoint parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: WorldToScreenPoint")]
    public sealed class WorldToScreenPoint : AbstractCameraAction
    {
        [SerializeField]
        private Vector3Parameter viewportPoint;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter worldPoint;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void
        OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera camera = this.Camera;
            if( camera )
            {
                // The result's x and y are pixels from the bottom-left corner, and its z is the
                // distance in world units in front of the camera. A negative z means the point is
                // behind the camera.
                worldPoint.Value = camera.WorldToScreenPoint( viewportPoint );
            }
        }
    }
}
