/*
 * Passes when two instance parameters hold the same value, or when they differ, depending on the
 * equals flag.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Instance")]
    public sealed class CompareInstance : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // Evaluated as (A == B) == equals. Setting equals to false makes this a not-equal
            // test: distinct values give false == false, which is true.
            return parameterA.Value == parameterB.Value == equals.Value;
        }

        #endregion
        
        #region Private serialized properties

        [SerializeField]
        private Parameters.InstanceParameter parameterA;

        [SerializeField]
        private Parameters.InstanceParameter parameterB;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion
    }
}
