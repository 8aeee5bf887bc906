/*
 * Writes the value field into the referenced int parameter whenever the base class calls
 * SetParameter, on state entry and on each update when everyFrame is set.
 */
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions;
using elbeRo.StateMachine.Parameters;
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
    [AddComponentMenu("Parameter/Parameter: Set Int")]
    public sealed class SetInt : AbstractParameterAction
    {
        /// <summary>
        /// The attribute allows only a reference to an existing parameter; this is the parameter
        /// that gets written.
        /// </summary>
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter parameter;
        [SerializeField]
        private IntParameter value;

        protected override void SetParameter() {
            parameter.Value = value;
        }
    }
}
