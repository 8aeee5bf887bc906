/*
 * Passes when two Vector2 parameters are equal, or unequal, as selected by the equals flag, which
 * defaults to true.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Vector2")]
    public sealed class CompareVector2 : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // Groups as (A == B) == equals. For (1,0) versus (0,1) with equals false, false ==
            // false passes.
            return parameterA.Value == parameterB.Value == equals.Value;
        }

        #endregion

        #region Private serialized properties

        [SerializeField]
        private Parameters.Vector2Parameter parameterA;

        [SerializeField]
        private Parameters.Vector2Parameter parameterB;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion
    }
}
