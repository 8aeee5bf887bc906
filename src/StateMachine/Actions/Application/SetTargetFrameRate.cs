/*
 * On state entry, sets Unity's Application.targetFrameRate from the int parameter, changing the
 * frame rate the player tries to reach from then on.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Set Target FrameRate")]
    public sealed class SetTargetFrameRate : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// The = 60 relies on an implicit conversion from int, so the default target is 60 frames
        /// per second.
        /// </summary>
        [SerializeField]
        private IntParameter targetFrameRate = 60;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

			UnityEngine.Application.targetFrameRate = targetFrameRate;
        }
    }

}
