#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Has Transform Hierarchy</name>
    /// <menu>Animator/Animator: Has Transform Hierarchy</menu>
    /// <summary>Returns true if the animator has any transform in hierarchy.</summary>
    [AddComponentMenu("Animator/Animator: Has Transform Hierarchy")]
    public sealed class HasTransformHierarchy : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter hasTransformHierarchy = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            return CachedAnimator != null && CachedAnimator
                .hasTransformHierarchy
                .Equals((bool)hasTransformHierarchy);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
