/*
 * Starts an Animator cross fade to a named state on entry, and repeats it on each update while
 * everyFrame is set. The name is hashed once on entry, and every later call reuses that hash.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Cross Fade")]
    public sealed class CrossFade : AbstractAnimatorAction
    {
        [SerializeField]
        [Tooltip("The name of the destination state.")]
        private StringParameter stateName;

        [SerializeField]
        [Tooltip("Layer index containing the destination state.")]
        private IntParameter layer = -1;

        [SerializeField]
        [Tooltip("The duration of the transition. Value is in source state normalized time.")]
        private FloatParameter transitionDuration = 1f;

        [SerializeField]
        [Tooltip("The normalized time step for the cross fade.")]
        private float normalizedTime = float.NegativeInfinity;

        [SerializeField]
        [Tooltip("Execute the action every frame.")]
        private bool everyFrame;

        /// <summary>
        /// Set only on entry, so a name changed mid-state takes effect on the next entry. Updates
        /// also rely on OnStateEnter having run first.
        /// </summary>
        private int stateNameHash;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            stateNameHash = UnityEngine.Animator.StringToHash(stateName);
            animator.CrossFade(stateNameHash, transitionDuration, layer, normalizedTime);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                animator.CrossFade(stateNameHash, transitionDuration, layer, normalizedTime);
            }
        }
    }
}
