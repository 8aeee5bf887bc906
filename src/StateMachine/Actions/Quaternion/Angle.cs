/*
 * Measures the angle between two rotations with Quaternion.Angle. It writes the angle into result
 * on state entry and again on each update while everyFrame is set. The parameters convert
 * implicitly to Quaternion.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Angle"), HelpURL("https://docs.unity3d.com/ScriptReference/Quaternion.Angle.html")]
    public sealed class Angle : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private QuaternionParameter from;

        [SerializeField]
        private QuaternionParameter to;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The result is in degrees, from 0 to 180. For example, identity compared with a 90
            // degree turn about Y gives 90.
            result.Value = UnityEngine.Quaternion.Angle(from, to);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // With everyFrame off, result keeps its entry value even if from or to change later.
            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.Angle(from, to);
            }
        }
    }
}
