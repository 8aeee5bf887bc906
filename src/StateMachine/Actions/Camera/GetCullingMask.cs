/*
 * On state entry, reads the target camera's culling mask, the layers it renders, into the
 * referenced int parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Get Culling Mask")]
    public sealed class GetCullingMask : AbstractCameraAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter cullingMask;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            // With no camera, the parameter keeps its previous value instead of being cleared.
            if( cam )
            {
                cullingMask.Value = cam.cullingMask;
            }
        }
    }
}
