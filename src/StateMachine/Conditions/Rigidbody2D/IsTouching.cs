/*
 * Passes when the cached Rigidbody2D's contact test against a given collider matches the expected
 * flag, which defaults to true. A missing body yields false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody2D
{
    [AddComponentMenu("Rigidbody2D/Rigidbody2D: Is Touching")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.IsTouching.html")]
    public sealed class IsTouching : AbstractRigidbody2DCondition
    {
        #region Public properties

        [SerializeField]
        private bool isTouching = true;

        #endregion
        
        #region Private and protected properties

        [SerializeField]
        private Parameters.ObjectParameter collider;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            // The object parameter is cast with as, so a value that is not a Collider2D reaches
            // IsTouching as null.
            return Rigidbody2D && Rigidbody2D.IsTouching(collider.Value as UnityEngine.Collider2D).Equals(isTouching);
        }

        #endregion
    }
}
