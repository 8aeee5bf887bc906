/*
 * Passes when the string parameter's null-or-empty state equals the expected flag. The flag
 * defaults to true, so an untouched condition passes for a blank string.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.String
{
    [AddComponentMenu("String/String: Is Null Or Empty")]
    public sealed class IsNullOrEmpty : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.StringParameter @string;
        
        [SerializeField]
        private bool isNullOrEmpty = true;

        #endregion
        
        #region Public IConditionalObject implementation
        
        public override bool Validate()
        {
            return global::System.String.IsNullOrEmpty(@string).Equals(isNullOrEmpty);
        }

        #endregion
    }
}
