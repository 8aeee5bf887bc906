/*
 * Writes InputHelper.TouchCount into an int parameter reference on state entry and, when
 * everyFrame is set, again on each state update. Otherwise the stored count is the one seen in the
 * entry frame.
 */
using UnityEngine;
using elbeRo.Input;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the number of touches.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Touch Count")]
    public sealed class GetTouchCount : SerializedAction, IStateMachineAction
    {
        [SerializeField] private bool everyFrame;
        /// <summary>
        /// Its attribute only allows a parameter reference, not a constant.
        /// </summary>
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private IntParameter touchCount;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            touchCount.Value = InputHelper.TouchCount;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                touchCount.Value = InputHelper.TouchCount;
            }
        }
    }
}
