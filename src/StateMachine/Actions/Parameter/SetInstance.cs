/*
 * Copies the object held by one instance parameter into a referenced instance parameter each time
 * the base class calls SetParameter, on entry and, with everyFrame, on every update.
 */
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions;
using elbeRo.StateMachine.Parameters;
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
    [AddComponentMenu("Parameter/Parameter: Set Instance")]
    public sealed class SetInstance : AbstractParameterAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter parameter;
        /// <summary>
        /// Its Value is read directly, so the stored object itself is passed on, not the parameter
        /// wrapper.
        /// </summary>
        [SerializeField]
        private InstanceParameter value;

        protected override void SetParameter() {
            parameter.Value = value.Value;
        }
    }
}
