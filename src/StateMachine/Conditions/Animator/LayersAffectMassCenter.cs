#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Animator: Layers Affect Mass Center</name>
    /// <menu>Animator/Animator: Layers Affect Mass Center</menu>
    /// <summary>Returns true if Layers affect the animator center of mass.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Layers Affect Mass Center")]
    public sealed class LayersAffectMassCenter : AbstractAnimatorCondition
    {
        #region Public Fields
        [SerializeField]
        private BoolParameter layersAffectMassCenter = true;
        #endregion // Public Fields

        #region Overrride_AbstractCondition Functions

        public override bool Validate()
        {
            return CachedAnimator != null && CachedAnimator
                .layersAffectMassCenter
                .Equals((bool)layersAffectMassCenter);
        }
        #endregion // Overrride_AbstractCondition Functions
    }
}
