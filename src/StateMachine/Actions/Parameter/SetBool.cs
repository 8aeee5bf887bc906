/*
 * Writes the value field into the referenced bool parameter whenever the base class calls
 * SetParameter, which happens on state entry and on each update when everyFrame is set.
 */
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions;
using elbeRo.StateMachine.Parameters;
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
    [AddComponentMenu("Parameter/Parameter: Set Bool")]
    public sealed class SetBool : AbstractParameterAction
    {
        /// <summary>
        /// The attribute allows only a reference to an existing parameter; this is the parameter
        /// that gets written.
        /// </summary>
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        BoolParameter parameter;
        [SerializeField]
        private BoolParameter value;

        protected override void SetParameter() {
            parameter.Value = value;
        }
    }
}
