/*
 * Passes when the Animator's transition state on the chosen layer matches the expected flag, so it
 * can test for being either in or out of a transition.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Is In Transition</name>
    /// <menu>Animator/Animator: Is In Transition</menu>
    /// <summary>Returns true if the animator is in any transition.</summary>
    [AddComponentMenu("Animator/Animator: Is In Transition")]
    public sealed class IsInTransition : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter isInTransition = true;

        /// <summary>
        /// The layer to query; 0 is the base layer.
        /// </summary>
        [SerializeField]
        private IntParameter layerIndex = 0;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            // Fails whenever no Animator was cached, even when the flag is false.
            return CachedAnimator != null
                && CachedAnimator.IsInTransition(layerIndex).Equals((bool)isInTransition);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
