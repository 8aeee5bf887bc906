#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Is Optimizable</name>
    /// <menu>Animator/Animator: Is Optimizable</menu>
    /// <summary>Returns true if the animator component can be optimized in edit mode.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Is Optimizable")]
    public sealed class IsOptimizable : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter isOptimizable = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            return CachedAnimator != null && CachedAnimator
                .isOptimizable
                .Equals((bool)isOptimizable);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
