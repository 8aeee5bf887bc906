/*
 * Tests two colour parameters for equality and compares the outcome with the equals flag, so a
 * single condition covers both equal and not-equal.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Color")]
    public sealed class CompareColor : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // Groups as (A == B) == equals. With A white, B black and equals false, this is false
            // == false, which passes.
            return parameterA.Value == parameterB.Value == equals.Value;
        }

        #endregion
        
        #region Private serialized properties

        [SerializeField]
        private Parameters.ColorParameter parameterA = Color.white;

        [SerializeField]
        private Parameters.ColorParameter parameterB = Color.white;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion
    }
}
