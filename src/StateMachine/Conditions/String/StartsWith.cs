/*
 * Tests whether the string parameter begins with the value parameter and compares the result with
 * the startsWith flag, which defaults to true.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.String
{
    [AddComponentMenu("String/String: Starts With")]
    public sealed class StartsWith : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.StringParameter @string;
        
        [SerializeField]
        private Parameters.StringParameter value;
        
        [SerializeField]
        private bool startsWith = true;

        #endregion
        
        #region Implentation of ICondition

        public override bool Validate()
        {
            // StartsWith(string) uses the current culture's comparison rules, not an ordinal one,
            // so results can vary with culture settings.
            return @string.Value.StartsWith(value).Equals(startsWith);
        }

        #endregion
    }
}
