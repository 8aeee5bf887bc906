/*
 * Compares two rotation parameters and passes when their equality matches the equals flag. Both
 * rotations default to identity, so an untouched condition passes.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Quaternion")]
    public sealed class CompareQuaternion : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // Evaluated as (A == B) == equals. With identity versus a 90-degree turn and equals
            // false, false == false returns true.
            return parameterA.Value == parameterB.Value == equals.Value;
        }

        #endregion
        
        #region Private serialized properties

        [SerializeField]
        private Parameters.QuaternionParameter parameterA = Quaternion.identity;

        [SerializeField]
        private Parameters.QuaternionParameter parameterB = Quaternion.identity;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion

    }
}
