/*
 * On state entry, casts a ray from the target camera through a screen point and writes the ray's
 * origin and direction into two referenced vector parameters. Other actions can then use them, for
 * example in a raycast. Nothing is written when the camera is missing.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: ScreenPointToRay")]
    public sealed class ScreenPointToRay : AbstractCameraAction
    {
        [SerializeField]
        private Vector3Parameter screenPoint;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter rayOrigin;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter rayDirection;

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
                // The screen point is in pixels from the bottom-left corner of the screen, and its
                // z is ignored. The returned ray starts on the camera's near clip plane, and its
                // direction is a unit vector.
                Ray ray = camera.ScreenPointToRay( screenPoint );
                rayOrigin.Value = ray.origin;
                rayDirection.Value = ray.direction;
            }
        }
    }
}
