using UnityEngine;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Resets all input. After ResetInputAxes all axes return to 0 and all buttons return to 0 for one frame.
    /// </summary>
    [AddComponentMenu("Input/Input: Reset Input Axis")]
    public sealed class ResetInputAxis : SerializedAction, IStateMachineAction
    {
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            UnityEngine.Input.ResetInputAxes();
        }
    }
}
