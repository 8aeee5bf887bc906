/*
 * Limits a Vector3 parameter to a maximum length and writes it to result on entry and, when
 * everyFrame is set, on each update.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector3 {
    [AddComponentMenu("Vector3/Vector3: ClampMagnitude")]
    public sealed class ClampMagnitude : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector3Parameter           vector         = null;
        [SerializeField] private FloatParameter             maxLength      = null;
        [SerializeField] private bool                       everyFrame     = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // Vectors no longer than maxLength pass through unchanged. Longer ones keep their
            // direction but are shortened: (6, 8, 0) with maxLength 5 gives (3, 4, 0).
            result.Value = UnityEngine.Vector3.ClampMagnitude(vector, maxLength);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = UnityEngine.Vector3.ClampMagnitude(vector, maxLength);
        }
    }
}
