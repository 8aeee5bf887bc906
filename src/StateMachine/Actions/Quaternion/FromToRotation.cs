/*
 * Computes the rotation that turns one direction onto another with Quaternion.FromToRotation. It
 * stores the rotation in result on state entry and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: FromToRotation")]
    public sealed class FromToRotation : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector3Parameter fromDirection;

        [SerializeField]
        private Vector3Parameter toDirection;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The shortest rotation between the directions is used. For example, (1,0,0) to
            // (0,1,0) gives 90 degrees about Z. Only the directions count, so vector lengths do
            // not change the result.
            result.Value = UnityEngine.Quaternion.FromToRotation(fromDirection, toDirection);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.FromToRotation(fromDirection, toDirection);
            }
        }
    }
}
