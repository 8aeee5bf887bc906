/*
 * Assembles a quaternion directly from four float components. It writes the quaternion into result
 * on state entry and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Set")]
    public sealed class Set : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter x;

        [SerializeField]
        private FloatParameter y;

        [SerializeField]
        private FloatParameter z;

        [SerializeField]
        private FloatParameter w;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The constructor stores the components as given and does not normalise them. They
            // must form a unit quaternion, such as (0,0,0,1) for identity, for the result to be a
            // valid rotation.
            result.Value = new UnityEngine.Quaternion(x, y, z, w);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = new UnityEngine.Quaternion(x, y, z, w);
            }
        }
    }
}
