/*
 * Writes the constant (0, 0, 1) into a Vector3 parameter each time the state is entered. There is
 * no update override, so the value is written once per entry.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector3 {
    [AddComponentMenu("Vector3/Vector3: Forward")]
    public sealed class Forward : SerializedAction, IStateMachineAction {
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = UnityEngine.Vector3.forward;
        }
    }
}
