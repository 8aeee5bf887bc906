/*
 * Writes the constant (-1, 0) into a Vector2 parameter each time the state is entered. There is no
 * update override, so the value is written once per entry.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector2 {
    [AddComponentMenu("Vector2/Vector2: Left")]
    public sealed class Left : SerializedAction, IStateMachineAction {
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = UnityEngine.Vector2.left;
        }
    }
}
