/*
 * Writes the dot product of two Vector3 parameters to a float parameter on state entry and, when
 * everyFrame is set, on each update.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector3 {
    [AddComponentMenu("Vector3/Vector3: Dot")]
    public sealed class Dot : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector3Parameter           a              = null;
        [SerializeField] private Vector3Parameter           b              = null;
        [SerializeField] private bool                       everyFrame     = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter              result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // The products of matching axes are summed: (1,2,3) · (4,5,6) gives 32. The result is
            // 0 for perpendicular vectors and negative when they point away from each other.
            result.Value = UnityEngine.Vector3.Dot(a, b);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = UnityEngine.Vector3.Dot(a, b);
        }
    }
}
