/*
 * Passes five look-at weights from float parameters to the animator on every OnAnimatorIK pass.
 * Changes to any of them take effect on the next pass.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the look at weights.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Look At Weight")]
    public sealed class SetLookAtWeight : AbstractAnimatorAction {
        /// <summary>
        /// Scales the body, head and eyes weights. For example, a weight of 0.5 with a headWeight
        /// of 0.8 gives an effective head influence of 0.4.
        /// </summary>
        [SerializeField]
        [Tooltip("(0-1) the global weight of the LookAt, multiplier for other parameters.")]
        private FloatParameter weight;
        [SerializeField]
        [Tooltip("(0-1) determines how much the body is involved in the LookAt.")]
        private FloatParameter bodyWeight;
        [SerializeField]
        [Tooltip("(0-1) determines how much the head is involved in the LookAt.")]
        private FloatParameter headWeight;
        [SerializeField]
        [Tooltip("(0-1) determines how much the eyes is involved in the LookAt.")]
        private FloatParameter eyesWeight;
        /// <summary>
        /// Limits how far the look-at may turn the character. For example, 0.25 leaves three
        /// quarters of the range free.
        /// </summary>
        [SerializeField]
        [Tooltip("(0-1) 0.0 means the character is completely unrestrained in motion, 1.0 means he's completely clamped (look at becomes impossible), and 0.5 means he'll be able to move on half of the possible range (180 degrees).")]
        private FloatParameter clampWeight;

        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            // The argument order here must match SetLookAtWeight: global weight, body, head, eyes,
            // clamp. Swapping two fields silently changes which part moves.
            animator.SetLookAtWeight(weight, bodyWeight, headWeight, eyesWeight, clampWeight);
        }
    }
}
