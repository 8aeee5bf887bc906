/*
 * Declares two base types for the animator behaviours: a plain class with empty virtual versions
 * of the state callbacks, and an empty subclass of UnityEngine.StateMachineBehaviour.
 */
using UnityEngine;

namespace elbeRo.Animation.Animator.StateMachineBehaviours
{
    /// <summary>
    /// This is not a Unity type, so the Animator does not call these methods; an override runs only
    /// when other code invokes it.
    /// </summary>
    public class StateMachineBehaviourStub
    {
        public virtual void OnStateEnter(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateIK(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMachineEnter(UnityEngine.Animator animator, int stateMachinePathHash)
        {
        }

        public virtual void OnStateMachineExit(UnityEngine.Animator animator, int stateMachinePathHash)
        {
        }

        public virtual void OnStateMove(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
    /// <summary>
    /// The behaviours here derive from this class, so Unity calls their overrides as Animator state
    /// callbacks.
    /// </summary>
    public class StateMachineBehaviourWrapper : UnityEngine.StateMachineBehaviour
    {
    }
}
