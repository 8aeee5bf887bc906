/*
 * Converts an angle in radians to degrees by multiplying by Unity's Rad2Deg constant, once on
 * entry and on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: RadToDeg")]
    public sealed class RadToDeg : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter value;

        [SerializeField]
        private bool everyFrame;
        
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: pi gives 180, and 1 radian gives about 57.3.
            result.Value = value * UnityEngine.Mathf.Rad2Deg;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = value * UnityEngine.Mathf.Rad2Deg;
            }
        }
    }
}
