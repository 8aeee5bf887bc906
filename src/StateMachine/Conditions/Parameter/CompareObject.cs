/*
 * Checks whether two object parameters refer to the same value and matches that result against the
 * equals flag.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Object")]
    public sealed class CompareObject : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            // Left-associative: (A == B) is computed first and then compared with equals. Equal
            // objects with equals false give true == false, which fails.
            return parameterA.Value == parameterB.Value == equals.Value;
        }

        #endregion

        #region Private serialized properties

        [SerializeField]
        private Parameters.ObjectParameter parameterA;

        [SerializeField]
        private Parameters.ObjectParameter parameterB;

        [SerializeField]
        private Parameters.BoolParameter equals = true;

        #endregion
    }
}
