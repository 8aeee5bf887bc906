/*
 * Interpolates along the arc from from toward to with Quaternion.SlerpUnclamped, using frame time
 * times smooth as t. It writes the result into result on entry and, by default, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: SlerpUnclamped")]
    public sealed class SlerpUnclamped : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private QuaternionParameter from;

        [SerializeField]
        private QuaternionParameter to;

        [SerializeField]
        private FloatParameter smooth;

        /// <summary>
        /// When set, Time.unscaledDeltaTime is used, so Time.timeScale does not affect t.
        /// </summary>
        [SerializeField]
        private bool unscaled;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        [SerializeField]
        private bool everyFrame = true;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // t is not clamped. For example, smooth 100 with deltaTime 0.02 gives t 2, which
            // continues past to by the same angle again, and a negative smooth rotates back beyond
            // from.
            result.Value = UnityEngine.Quaternion.SlerpUnclamped(from, to, (unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime) * smooth);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.SlerpUnclamped(from, to, (unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime) * smooth);
            }
        }
    }
}
