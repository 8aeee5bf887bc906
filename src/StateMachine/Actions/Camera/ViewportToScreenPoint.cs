/*
 * On state entry, converts a viewport point into screen pixels for the target camera and writes
 * the result into the referenced parameter. Nothing is written without a camera.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: ViewportToScreenPoint")]
    public sealed class ViewportToScreenPoint : AbstractCameraAction
    {
        [SerializeField]
        private Vector3Parameter viewportPoint;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter screenPoint;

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
                // For a camera filling a 1920x1080 screen, viewport (0.5, 0.5) becomes (960, 540).
                // The z value passes through unchanged.
                screenPoint.Value = camera.ViewportToScreenPoint( viewportPoint );
            }
        }
    }
}
