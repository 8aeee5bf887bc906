/*
 * Scales a Vector2 parameter by a float parameter and writes the product to result. This happens
 * on state entry and, when everyFrame is set, on each later update.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector2 {
    [AddComponentMenu("Vector2/Vector2: Multiply")]
    public sealed class Multiply : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector2Parameter           a              = null;
        [SerializeField] private FloatParameter             multiplier     = null;
        [SerializeField] private bool                       everyFrame     = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // Both axes use the same factor: (1, 2) times 3 gives (3, 6). A factor of 0 gives the
            // zero vector, and a negative factor reverses the direction.
            result.Value = a.Value * multiplier.Value;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = a.Value * multiplier.Value;
        }
    }
}
