/*
 * Compares two string parameters with the serialized Comparer. StateMachineUtils.CompareString
 * decides what each Comparer value means, and receives parameterA first and parameterB second.
 */
namespace elbeRo.StateMachine.Conditions.Parameter
{
    using UnityEngine;

    [AddComponentMenu("Parameter/Compare String")]
    public sealed class CompareString : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            return StateMachineUtils.CompareString(parameterA.Value, parameterB.Value, comparer);
        }

        #endregion
        
        #region Private serialized properties

        [SerializeField]
        private Parameters.StringParameter parameterA;

        [SerializeField]
        private Parameters.StringParameter parameterB;

        /// <summary>
        /// Chooses which comparison StateMachineUtils applies.
        /// </summary>
        [SerializeField]
        private Comparer comparer;

        #endregion
    }
}
