using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Get Event Mask")]
    public sealed class GetEventMask : AbstractCameraAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private LayerMask eventMask;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                eventMask.value = cam.eventMask;
            }
        }
    }
}
