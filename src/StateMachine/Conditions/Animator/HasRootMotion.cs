#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Has Root Motion</name>
    /// <menu>Animator/Animator: Has Root Motion</menu>
    /// <summary>Returns true if the object has root motion
    /// </summary>
    [AddComponentMenu("Animator/Animator: Has Root Motion")]
    public sealed class HasRootMotion : AbstractAnimatorCondition
    {
        #region Public Fields

        [SerializeField]
        private BoolParameter hasRootMotion = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            return CachedAnimator != null && CachedAnimator
                .hasRootMotion
                .Equals((bool)hasRootMotion);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
