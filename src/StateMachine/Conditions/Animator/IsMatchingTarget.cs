#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Is Matching Target</name>
    /// <menu>Animator/Animator: Is Matching Target</menu>
    /// <summary>Returns true if the animator is in the process of state
    /// or transition matching.</summary>
    [AddComponentMenu("Animator/Animator: Is Matching Target")]
    public sealed class IsMatchingTarget : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter isMatchingTarget = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            return CachedAnimator != null && CachedAnimator
                .isMatchingTarget
                .Equals((bool)isMatchingTarget);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
