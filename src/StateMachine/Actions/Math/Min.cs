/*
 * Writes the smaller of two float parameters into result when the state is entered. With
 * everyFrame set it recomputes on each update; otherwise the value is computed once per entry and
 * then left alone.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Min")]
    public sealed class Min : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter a;

        [SerializeField]
        private FloatParameter b;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: a = 3, b = -2 gives -2.
            result.Value = UnityEngine.Mathf.Min(a.Value, b.Value);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.Min(a.Value, b.Value); 
            }
        }
    }
}
