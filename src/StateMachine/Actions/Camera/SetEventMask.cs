/*
 * On state entry, sets which layers the target camera sends mouse events to, from a layer mask
 * chosen in the inspector.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Camera
{
    [AddComponentMenu("Camera/Camera: Set Event Mask")]
    public sealed class SetEventMask : AbstractCameraAction
    {
        /// <summary>
        /// The default ~0 sets every bit, so events reach all layers until the mask is narrowed.
        /// </summary>
        [SerializeField]
        private LayerMask eventMask = ~0;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Camera cam = Camera;
            if( cam )
            {
                cam.eventMask = eventMask;
            }
        }
    }
}
