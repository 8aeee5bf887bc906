/*
 * Converts an Euler angle vector in degrees into a rotation with Quaternion.Euler. It writes the
 * rotation into result on state entry and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Euler")]
    public sealed class Euler : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector3Parameter euler;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Unity applies the angles about Z, then X, then Y. For example, (0,90,0) gives a
            // quarter turn about Y.
            result.Value = UnityEngine.Quaternion.Euler(euler);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.Euler(euler);
            }
        }
    }
}
