/*
 * Compares the cached Rigidbody2D's isKinematic flag with the configured value, which defaults to
 * true. When no Rigidbody2D was found at state entry, Validate returns false for either
 * expectation.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody2D
{
    [AddComponentMenu("Rigidbody2D/Rigidbody2D: Is Kinematic")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.IsKinematic.html")]
    public sealed class IsKinematic : AbstractRigidbody2DCondition
    {
        #region Public properties

        [SerializeField]
        private bool isKinematic = true;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            return Rigidbody2D && Rigidbody2D.isKinematic.Equals(isKinematic);
        }

        #endregion
    }
}
