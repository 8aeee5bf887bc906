/*
 * On state entry, projects a world position into the target camera's viewport coordinates and
 * writes the result into the referenced parameter. Nothing is written without a camera.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: WorldToViewportPoint")]
    public sealed class WorldToViewportPoint : AbstractCameraAction
    {
        [SerializeField]
        private Vector3Parameter worldPoint;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter viewportPoint;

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
                // A point inside the view gets x and y between 0 and 1. The result's z is the
                // distance in front of the camera and is negative when the point lies behind it.
                viewportPoint.Value = camera.WorldToViewportPoint( worldPoint );
            }
        }
    }
}
