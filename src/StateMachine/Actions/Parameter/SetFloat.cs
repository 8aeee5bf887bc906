/*
 * Writes the value field into the referenced float parameter whenever the base class calls
 * SetParameter, on state entry and on each update when everyFrame is set.
 */
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions;
using elbeRo.StateMachine.Parameters;
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
    [AddComponentMenu("Parameter/Parameter: Set Float")]
    public sealed class SetFloat : AbstractParameterAction
    {
        /// <summary>
        /// The attribute allows only a reference to an existing parameter, which is the target that
        /// gets overwritten.
        /// </summary>
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter parameter;
        [SerializeField]
        private FloatParameter value;

        protected override void SetParameter() {
            parameter.Value = value;
        }
    }
}
