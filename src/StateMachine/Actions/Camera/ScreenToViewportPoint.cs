/*
 * On state entry, converts a screen point in pixels into viewport coordinates for the target
 * camera and stores the result in the referenced parameter. Nothing is written without a camera.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: ScreenToViewportPoint")]
    public sealed class ScreenToViewportPoint : AbstractCameraAction
    {
        [SerializeField]
        private Vector3Parameter screenPoint;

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
                // Viewport x and y run from 0 to 1 across the camera's view, and z is kept. For a
                // camera filling a 1920x1080 screen, the pixel (960, 540) maps to (0.5, 0.5).
                viewportPoint.Value = camera.ScreenToViewportPoint( screenPoint );
            }
        }
    }
}
