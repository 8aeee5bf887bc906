#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Has Bound Playables</name>
    /// <menu>Animator/Animator: Has Bound Playables</menu>
    /// <summary>Returns true if the animator has any playable graph connected.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Has Bound Playables")]
    public sealed class HasBoundPlayables : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter hasBoundPlayables = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            return CachedAnimator != null && CachedAnimator
                .hasBoundPlayables
                .Equals((bool)hasBoundPlayables);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
