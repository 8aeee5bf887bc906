/*
 * Builds a rotation whose forward axis points along forward, with up as the reference for roll,
 * using Quaternion.LookRotation. It stores the rotation in result on state entry and, when
 * everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: LookRotation")]
    public sealed class LookRotation : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        /// <summary>
        /// Initialised from Vector3.forward through an implicit conversion. With the default up of
        /// (0,1,0), the result is identity.
        /// </summary>
        [SerializeField]
        private Vector3Parameter forward = UnityEngine.Vector3.forward;

        [SerializeField]
        private Vector3Parameter up = UnityEngine.Vector3.up;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The result faces exactly along forward. up need not be perpendicular to it, because
            // only its component that is perpendicular to forward sets the roll.
            result.Value = UnityEngine.Quaternion.LookRotation(forward, up);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.LookRotation(forward, up);
            }
        }
    }
}
