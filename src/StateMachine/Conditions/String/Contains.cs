/*
 * Passes when the string parameter contains the value parameter, or does not, according to the
 * contains flag, which defaults to true. It needs a non-null string value.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.String
{
    [AddComponentMenu("String/String: Contains")]
    public sealed class Contains : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.StringParameter @string;
        
        [SerializeField]
        private Parameters.StringParameter value;
        
        [SerializeField]
        private bool contains = true;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            // string.Contains compares ordinally, so "Hello" contains "ell" but not "ELL".
            return @string.Value.Contains(value).Equals(contains);
        }

        #endregion
    }
}
