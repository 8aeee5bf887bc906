/*
 * Passes when a bool parameter equals an expected bool parameter. Both default to true, so an
 * untouched condition passes.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Bool")]
    public sealed class CompareBool : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // With parameter false and equals false, false == false gives true, so this condition
            // can also test for a cleared flag.
            var parameterValue = parameter.Value == true;
            
            return parameterValue == equals.Value;
        }

        #endregion
        
        #region Private serialized properties

        [SerializeField]
        private Parameters.BoolParameter parameter = true;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion

    }
}
