/*
 * Passes when the cached Rigidbody2D's IsSleeping result equals the expected flag, which defaults
 * to true. If no Rigidbody2D was found when the state was entered, it returns false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody2D
{
    [AddComponentMenu("Rigidbody2D/Rigidbody2D: Is Sleeping")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.IsSleeping.html")]
    public sealed class IsSleeping : AbstractRigidbody2DCondition
    {
        #region Public properties

        [SerializeField]
        private bool isSleeping = true;

        #endregion

        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            return Rigidbody2D && Rigidbody2D.IsSleeping().Equals(isSleeping);
        }
        
        #endregion
    }
}
