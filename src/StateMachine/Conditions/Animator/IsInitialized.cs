/*
 * Passes when the Animator's isInitialized value matches the expected flag. Setting the flag to
 * false makes it pass while the Animator is still uninitialized.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Is Initialized</name>
    /// <menu>Animator/Animator: Is Initialized</menu>
    /// <summary>Returns true if the animator has been fully initialized.</summary>
    [AddComponentMenu("Animator/Animator: Is Initialized")]
    public sealed class IsInitialized : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter isInitialized = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            // If no Animator is cached, the check fails whatever the flag.
            return CachedAnimator != null && CachedAnimator
                .isInitialized
                .Equals((bool)isInitialized);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
