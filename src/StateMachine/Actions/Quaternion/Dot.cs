/*
 * Computes the four-component dot product of two rotations with Quaternion.Dot. It stores the
 * value in result on state entry and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Dot")]
    public sealed class Dot : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private QuaternionParameter a;

        [SerializeField]
        private QuaternionParameter b;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // For unit rotations the value is in -1..1. Both 1 and -1 mean the same orientation,
            // because q and -q describe one rotation. Values near 0 mean the two are far apart.
            result.Value = UnityEngine.Quaternion.Dot(a, b);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.Dot(a, b);
            }
        }
    }
}
