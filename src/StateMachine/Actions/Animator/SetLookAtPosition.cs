/*
 * Sets the look-at position on every OnAnimatorIK pass. It uses a target GameObject's position
 * when one is available, and a Vector3 parameter otherwise.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the look at position.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Look At Position")]
    public sealed class SetLookAtPosition : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The position to lookAt.")]
        public Vector3Parameter position;
        [SerializeField]
        [Tooltip("Optional sets to targets position.")]
        public GameObjectParameter target;

        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            Vector3 pos;
            // A target that is assigned and still alive overrides the position parameter, and its
            // position is read again on each pass. Because Unity overloads == for GameObject, a
            // destroyed target falls back to the position parameter.
            if (target != null && target.Value != null) {
                pos = target.Value.transform.position;
            } else {
                pos = position.Value;
            }

            animator.SetLookAtPosition(pos);
        }
    }
}
