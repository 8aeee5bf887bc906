/*
 * Assigns the animator's avatar once, on state entry, from an object parameter.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets an avatar for body mask.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Avatar")]
    public sealed class SetAvatar : AbstractAnimatorAction {
        [SerializeField]
        private ObjectParameter avatar;

        public override void OnStateEnter() {
            base.OnStateEnter();

            // The as cast gives null when the stored object is not an Avatar. A wrong object type
            // therefore clears the avatar instead of throwing.
            animator.avatar = avatar.Value as Avatar;
        }
    }
}
