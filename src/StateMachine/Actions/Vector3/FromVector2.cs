/*
 * Copies a Vector2 parameter into a Vector3 parameter on entry and, if everyFrame is set, on each
 * update, relying on Unity's implicit conversion.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector3 {
    [AddComponentMenu("Vector3/Vector3: FromVector2")]
    public sealed class FromVector2 : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector2Parameter           vector         = null;
        [SerializeField] private bool                       everyFrame     = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // The conversion sets z to 0, so (4, 5) is written as (4, 5, 0).
            result.Value = vector.Value;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = vector.Value;
        }
    }
}
