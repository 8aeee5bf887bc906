/*
 * Builds a rotation of angle degrees about axis with Quaternion.AngleAxis. It writes the rotation
 * into result on state entry and, when everyFrame is set, on each update, so animated angle or
 * axis values are followed.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: AngleAxis"), HelpURL("https://docs.unity3d.com/ScriptReference/Quaternion.AngleAxis.html")]
    public sealed class AngleAxis : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter angle;

        [SerializeField]
        private Vector3Parameter axis;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: an angle of 90 about axis (0,1,0) turns forward (0,0,1) into (1,0,0).
            result.Value = UnityEngine.Quaternion.AngleAxis(angle, axis);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // With everyFrame off, later changes to angle or axis leave result unchanged.
            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.AngleAxis(angle, axis);
            }
        }
    }
}
