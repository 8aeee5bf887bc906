/*
 * Writes the cross product of two Vector3 parameters to result on state entry and, if everyFrame
 * is set, on each update.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector3 {
    [AddComponentMenu("Vector3/Vector3: Cross")]
    public sealed class Cross : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector3Parameter           a              = null;
        [SerializeField] private Vector3Parameter           b              = null;
        [SerializeField] private bool                       everyFrame     = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter            result         = null;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // The result is perpendicular to both inputs: (1,0,0) × (0,1,0) gives (0,0,1).
            // Swapping a and b flips its sign, and parallel inputs give the zero vector.
            result.Value = UnityEngine.Vector3.Cross(a, b);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = UnityEngine.Vector3.Cross(a, b);
        }
    }
}
