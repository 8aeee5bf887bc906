/*
 * Passes when the GameObject's Animator reports an isHuman value equal to the expected flag.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Is Human</name>
    /// <menu>Animator/Animator: Is Human</menu>
    /// <summary>Returns true if the object is human
    /// </summary>
    [AddComponentMenu("Animator/Animator: Is Human")]
    public sealed class IsHuman : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter isHuman = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            // A missing Animator fails regardless of the flag. With the flag set to false, a
            // non-human rig passes.
            return CachedAnimator != null && CachedAnimator
                .isHuman
                .Equals((bool)isHuman);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
