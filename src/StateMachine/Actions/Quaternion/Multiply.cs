/*
 * Multiplies two rotations and writes the product into result on state entry and, when everyFrame
 * is set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Multiply")]
    public sealed class Multiply : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private QuaternionParameter a;

        [SerializeField]
        private QuaternionParameter multiplier;

        [SerializeField]
        private bool everyFrame;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Quaternion products do not commute: a * multiplier applies multiplier first, then a.
            // For example, swapping the two inputs changes the result whenever they rotate about
            // different axes.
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
