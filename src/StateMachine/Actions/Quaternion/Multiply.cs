using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Multiply")]
    public sealed class Multiply : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector3Parameter a;

        [SerializeField]
        private FloatParameter multiplier;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            result.Value = a.Value * multiplier;
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = a.Value * multiplier;
            }
        }
    }
}
