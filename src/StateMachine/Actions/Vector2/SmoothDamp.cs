/*
 * Eases a Vector2 from current toward target with Vector2.SmoothDamp and writes the damped
 * position to result on entry and, by default, on every update. Velocity is carried between calls
 * in a private field.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector2 {
    [AddComponentMenu("Vector2/Vector2: SmoothDamp")]
    public sealed class SmoothDamp : SerializedAction, IStateMachineAction {
        /// <summary>
        /// SmoothDamp reads and rewrites this velocity by reference on every call. It starts at
        /// zero and nothing here resets it, so a re-entered state continues with the velocity left
        /// from its last run.
        /// </summary>
        private UnityEngine.Vector2 currentVelocity;

        [SerializeField] private Vector2Parameter           current        = null;
        [SerializeField] private Vector2Parameter           target         = null;
        [SerializeField] private FloatParameter             smoothTime     = null;
        /// <summary>
        /// This caps the speed SmoothDamp may reach while closing the gap to target.
        /// </summary>
        [SerializeField] private FloatParameter             maxSpeed       = null;
        /// <summary>
        /// The time step comes from this parameter rather than Unity's frame time, so whatever
        /// feeds it decides how far each call advances.
        /// </summary>
        [SerializeField] private FloatParameter             deltaTime      = null;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter            result         = null;
        [SerializeField] private bool                       everyFrame     = true;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = UnityEngine.Vector2.SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, deltaTime);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = UnityEngine.Vector2.SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, deltaTime);
        }
    }
}
