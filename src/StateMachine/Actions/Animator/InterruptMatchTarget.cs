/*
 * Stops any running Animator target match once, on state entry. When completeMatch is true the
 * object is snapped to the match target; otherwise it stays where the match left it.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Interrupt Match Target")]
    public sealed class InterruptMatchTarget : AbstractAnimatorAction
    {
        [SerializeField]
        [Tooltip("Will make the gameobject match the target completely at the next frame.")]
        public BoolParameter completeMatch;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            animator.InterruptMatchTarget(completeMatch);
        }
    }
}
