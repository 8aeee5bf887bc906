/*
 * Moves a Vector2 from one parameter toward another by at most maxDistanceDelta and writes the
 * point to result. This happens on entry and, since everyFrame defaults to true, on each update.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector2 {
    [AddComponentMenu("Vector2/Vector2: MoveTowards")]
    public sealed class MoveTowards : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector2Parameter           from           = null;
        [SerializeField] private Vector2Parameter           to             = null;
        /// <summary>
        /// The step is a distance per call and is not scaled by frame time here.
        /// </summary>
        [SerializeField] private FloatParameter             maxDistanceDelta = null;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter            result         = null;
        [SerializeField] private bool                       everyFrame     = true;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // The point never passes to: from (0,0) to (10,0) with a delta of 3 gives (3,0). When
            // the gap is 3 or less the result is exactly to, and a negative delta moves away from
            // to.
            result.Value = UnityEngine.Vector2.MoveTowards(from, to, maxDistanceDelta);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = UnityEngine.Vector2.MoveTowards(from, to, maxDistanceDelta);
        }
    }
}
