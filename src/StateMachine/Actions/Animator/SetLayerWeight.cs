/*
 * Sets the blend weight of one animator layer from an index parameter and a weight parameter. The
 * weight is set on state entry and, when everyFrame is set, again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Sets the weight of layer at the given index.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Layer Weight")]
    public sealed class SetLayerWeight : AbstractAnimatorAction {
        /// <summary>
        /// Read again on each call, so changing this parameter between updates moves the weight to
        /// a different layer.
        /// </summary>
        [SerializeField]
        [Tooltip("Layer index containing the destination state.")]
        private IntParameter layer;
        [SerializeField]
        [Tooltip("The weight of the layer.")]
        private FloatParameter weight;
        [SerializeField]
        [Tooltip("Execute the action every frame.")]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.SetLayerWeight(layer, weight);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // With everyFrame on, a weight that is being animated, for example rising from 0 to 1,
            // is followed each update. Without it, the layer keeps the value read on entry.
            if (everyFrame) {
                animator.SetLayerWeight(layer, weight);
            }
        }
    }
}
