/*
 * Drives Animator.MatchTarget from state-machine parameters, so that one body part is pulled
 * toward a position and rotation across a normalized-time window of the current animator state.
 * OnStateEnter and OnStateUpdated both run ExecuteMatchTarget. The match request is therefore sent
 * again on entry and on every update, each time with the current parameter values. The weight mask
 * is rebuilt on every call from the position and rotation weight parameters.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Automatically adjust the GameObject position and rotation so that the AvatarTarget reaches the matchPosition when the current state is at the specified startTime and endTime
    /// </summary>
    [AddComponentMenu("Animator/Animator: Match Target")]
    public sealed class MatchTarget : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The body part that is involved in the match")]
        private AvatarTarget bodyPart;
        [SerializeField]
        [Tooltip("The position we want the body part to reach.")]
        private Vector3Parameter matchPosition;
        [SerializeField]
        [Tooltip("The rotation in which we want the body part to be.")]
        private QuaternionParameter matchRotation;
        [SerializeField]
        [Tooltip("The MatchTargetWeightMask Position XYZ weight")]
        private Vector3Parameter positionWeight;
        [SerializeField]
        [Tooltip("The MatchTargetWeightMask Rotation weight")]
        private FloatParameter rotationWeight;
        [SerializeField]
        [Tooltip("Start time within the animation clip (0 - beginning of clip, 1 - end of clip)")]
        private FloatParameter startNormalizedTime;
        /// <summary>
        /// Sets the end of the match window. It uses the same clip scale as startNormalizedTime,
        /// and the match only moves the body between these two times.
        /// </summary>
        [SerializeField]
        [Tooltip("End time within the animation clip (0 - beginning of clip, 1 - end of clip), values greater than 1 can be set to trigger a match after a certain number of loops. Ex: 2.3 means at 30% of 2nd loop")]
        private FloatParameter targetNormalizedTime;

        public override void OnStateEnter() {
            base.OnStateEnter();

            ExecuteMatchTarget();
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            ExecuteMatchTarget();
        }

        private void ExecuteMatchTarget() {
            // A new mask is built on each call, so edits to either weight parameter take effect on
            // the next call. The parameter objects are converted implicitly to Vector3 and float
            // here, and again as arguments to MatchTarget.
            var weightMask = new MatchTargetWeightMask(positionWeight, rotationWeight);
            animator.MatchTarget(matchPosition, matchRotation, bodyPart, weightMask, startNormalizedTime, targetNormalizedTime);
        }
    }
}
