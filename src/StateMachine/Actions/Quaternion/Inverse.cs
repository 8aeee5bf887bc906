/*
 * Inverts a rotation with Quaternion.Inverse. It writes the inverse into result on state entry
 * and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Inverse")]
    public sealed class Inverse : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private QuaternionParameter rotation;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // For a unit rotation, rotation * result is identity. For example, 30 degrees about Y
            // inverts to -30 degrees about Y.
            result.Value = UnityEngine.Quaternion.Inverse(rotation);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.Inverse(rotation);
            }
        }
    }
}
