/*
 * Computes the dot product of two Vector2 parameters into a float output, on state entry and, with
 * everyFrame, on each update.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Vector2
{
    [AddComponentMenu("Vector2/Vector2: Dot")]
    public sealed class Dot : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector2Parameter a;

        [SerializeField]
        private Vector2Parameter b;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The dot product is the sum of component products: (2,3) and (4,-1) give 8 - 3 = 5.
            // Zero means the vectors are perpendicular, and the sign shows whether they point
            // roughly the same way.
            result.Value = UnityEngine.Vector2.Dot(a, b);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector2.Dot(a, b);
            }
        }
    }
}
