/*
 * Starts an Animator state by name once, on state entry, using a start time in seconds instead of
 * a normalized time. It does nothing when no animator is assigned.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Plays an animation.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Play in Fixed Time")]
    public sealed class PlayInFixedTime : AbstractAnimatorAction {
        [SerializeField]
        private StringParameter stateName;
        [SerializeField]
        private int layer = 0;
        [SerializeField]
        private bool useTime = false;
        /// <summary>
        /// Measured in seconds, not on the 0-1 clip scale. For example, 0.5 starts the state half a
        /// second in, whatever the clip's length.
        /// </summary>
        [SerializeField]
        [HideIf("useTime", false)]
        private FloatParameter fixedTime = 0.0f;

        public override void OnStateEnter() {
            base.OnStateEnter();

            if (animator) {
                // With useTime false, only the name and layer are passed, and fixedTime is
                // ignored.
                if (useTime) {
                    animator.PlayInFixedTime(stateName, layer, fixedTime);
                } else {
                    animator.PlayInFixedTime(stateName, layer);
                }
            }
        }
    }
}
