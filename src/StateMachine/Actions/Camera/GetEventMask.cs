/*
 * On state entry, copies the target camera's event mask, the layers it sends mouse events to, into
 * the referenced int parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Get Event Mask")]
    public sealed class GetEventMask : AbstractCameraAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter eventMask;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            // When no camera is found, nothing is written and the parameter keeps its earlier
            // value.
            if( cam )
            {
                eventMask.Value = cam.eventMask;
            }
        }
    }
}
