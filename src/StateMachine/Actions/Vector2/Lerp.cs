/*
 * Blends between two Vector2 parameters with Unity's Vector2.Lerp and writes the blend to result
 * on entry and, by default, on every update. The blend fraction is the frame time multiplied by
 * smooth.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Vector2 {
    [AddComponentMenu("Vector2/Vector2: Lerp")]
    public sealed class Lerp : SerializedAction, IStateMachineAction {
        [SerializeField] private Vector2Parameter           a              = null;
        [SerializeField] private Vector2Parameter           b              = null;
        [SerializeField] private FloatParameter             smooth         = null;
        /// <summary>
        /// When set, unscaledDeltaTime is used, so the blend keeps advancing while Time.timeScale
        /// is 0.
        /// </summary>
        [SerializeField] private bool                       unscaled       = false;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter            result         = null;
        [SerializeField] private bool                       everyFrame     = true;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // Lerp clamps t to 0..1. With deltaTime 0.02 and smooth 10, t is 0.2, so a=(0,0) and
            // b=(10,0) give (2,0); any t of 1 or more returns b exactly.
            result.Value = UnityEngine.Vector2.Lerp(a, b, (unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime) * smooth);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if(!everyFrame) return;
            result.Value = UnityEngine.Vector2.Lerp(a, b, (unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime) * smooth);
        }
    }
}
