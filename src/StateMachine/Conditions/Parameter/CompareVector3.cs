/*
 * Passes when two Vector3 parameters are equal, or unequal, as selected by the equals flag, which
 * defaults to true.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Vector3")]
    public sealed class CompareVector3 : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // Groups as (A == B) == equals. For (0,0,0) versus (0,1,0) with equals true, false ==
            // true fails.
            return parameterA.Value == parameterB.Value == equals.Value;
        }

        #endregion

        #region Private serialized properties

        [SerializeField]
        private Parameters.Vector3Parameter parameterA;

        [SerializeField]
        private Parameters.Vector3Parameter parameterB;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion
    }
}
