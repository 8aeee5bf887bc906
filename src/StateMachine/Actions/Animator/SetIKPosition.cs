/*
 * Sets the world-space position of an IK goal on every OnAnimatorIK pass. It uses a target
 * GameObject's position when one is available, and a Vector3 parameter otherwise.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the position of an IK goal.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set IK Position")]
    public sealed class SetIKPosition : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The AvatarIKGoal that is set.")]
        private AvatarIKGoal goal;
        [SerializeField]
        [Tooltip("The position in world space.")]
        private Vector3Parameter position;
        [SerializeField]
        [Tooltip("Optional sets to targets position.")]
        private GameObjectParameter target;

        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            // The target wins whenever the parameter exists and holds an object, and its position
            // is read again on each pass. Because Unity overloads == for GameObject, a destroyed
            // target also falls back to the position parameter.
            if (target != null && target.Value != null) {
                animator.SetIKPosition(goal, target.Value.transform.position);
            } else {
                animator.SetIKPosition(goal, position.Value);
            }
        }
    }
}
