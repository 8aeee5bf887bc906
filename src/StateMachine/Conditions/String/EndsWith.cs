/*
 * Tests whether the string parameter ends with the value parameter and compares the result with
 * the endsWith flag, which defaults to true.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.String
{
    [AddComponentMenu("String/String: Ends With")]
    public sealed class EndsWith : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.StringParameter @string;
        
        [SerializeField]
        private Parameters.StringParameter value;
        
        [SerializeField]
        private bool endsWith = true;

        #endregion
        
        #region Implentation of ICondition

        public override bool Validate()
        {
            // EndsWith(string) uses the current culture's comparison rules, not an ordinal one, so
            // results can vary with culture settings.
            return @string.Value.EndsWith(value).Equals(endsWith);
        }

        #endregion
    }
}
