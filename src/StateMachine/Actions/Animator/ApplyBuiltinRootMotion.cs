/*
 * On each animator move callback, applies built-in root motion through the Animator that
 * AbstractAnimatorAction cached on state entry.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: ApplyBuiltinRootMotion")]
    public sealed class ApplyBuiltinRootMotion : AbstractAnimatorAction
    {
        public override void OnAnimatorMove()
        {
            base.OnAnimatorMove();

            animator.ApplyBuiltinRootMotion();
        }
    }
}
