/*
 * Writes the angle in degrees between two Vector2 parameters to a float output, on entry and, with
 * everyFrame, on every update.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Vector2
{
    [AddComponentMenu("Vector2/Vector2: Angle")]
    public sealed class Angle : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector2Parameter from;

        [SerializeField]
        private Vector2Parameter to;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The result lies between 0 and 180 and ignores the direction of turn: (1,0) to (0,1)
            // and (1,0) to (0,-1) both give 90.
            result.Value = UnityEngine.Vector2.Angle(from, to);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector2.Angle(from, to);
            }
        }
    }
}
