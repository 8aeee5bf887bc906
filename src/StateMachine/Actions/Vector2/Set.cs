/*
 * Builds a Vector2 from two float parameters, x and y, and writes it to result on state entry.
 * When everyFrame is set it rebuilds on each update, so later changes to either float are picked
 * up.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector2 {
    [AddComponentMenu("Vector2/Vector2: Set")]
    public sealed class Set : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector2Parameter           vector         = null;
        [SerializeField] private FloatParameter             x              = null;
        [SerializeField] private FloatParameter             y              = null;
        [SerializeField] private bool                       everyFrame     = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // Both float parameters go through an implicit conversion to float before the
            // constructor runs; x=2 and y=-1 give (2, -1).
            result.Value = new UnityEngine.Vector2(x, y);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = new UnityEngine.Vector2(x, y);
        }
    }
}
