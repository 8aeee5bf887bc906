/*
 * Limits a Vector2 parameter's length to maxLength and stores the result, on state entry and, with
 * everyFrame set, on every update. The direction is kept, and a vector already within the limit is
 * returned unchanged.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Vector2
{
    [AddComponentMenu("Vector2/Vector2: ClampMagnitude")]
    public sealed class ClampMagnitude : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector2Parameter from;

        [SerializeField]
        private FloatParameter maxLength;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: (3,4) has length 5, so with maxLength 2.5 it is scaled by half to (1.5,2).
            result.Value = UnityEngine.Vector2.ClampMagnitude(from, maxLength);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector2.ClampMagnitude(from, maxLength);
            }
        }
    }
}
