/*
 * Compares two float parameters with the serialized Comparer. The work for each Comparer value is
 * done by StateMachineUtils.CompareFloat, with parameterA as the left operand and parameterB as
 * the right.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Compare Float")]
    public sealed class CompareFloat : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            return StateMachineUtils.CompareFloat(parameterA.Value, parameterB.Value, comparer);
        }

        #endregion

        #region Private serialized properties

        [SerializeField]
        private Parameters.FloatParameter parameterA;

        [SerializeField]
        private Parameters.FloatParameter parameterB;

        /// <summary>
        /// Chooses which comparison StateMachineUtils applies.
        /// </summary>
        [SerializeField]
        private Comparer comparer;

        #endregion
    }
}
