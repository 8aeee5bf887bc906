/*
 * Writes the value field into the referenced colour parameter whenever the base class calls
 * SetParameter, on state entry and on each update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
    [AddComponentMenu("Parameter/Parameter: Set Color")]
    public sealed class SetColor : AbstractParameterAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private ColorParameter parameter;
        [SerializeField]
        private ColorParameter value;

        protected override void SetParameter() {
            parameter.Value = value;
        }
    }
}
