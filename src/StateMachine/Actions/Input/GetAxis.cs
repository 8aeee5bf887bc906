/*
 * Reads the virtual axis named by axisName through UnityEngine.Input.GetAxis and stores it in a
 * float parameter reference. The value is sampled on state entry and, when everyFrame is set,
 * again on each state update. Otherwise it stays at the entry value.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the value of the virtual axis identified by axis Name.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Axis")]
    public sealed class GetAxis : SerializedAction, IStateMachineAction
    {
        [SerializeField] private StringParameter axisName;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // axisName is a StringParameter that is converted implicitly to the axis name string
            // Unity expects.
            result.Value = UnityEngine.Input.GetAxis( axisName );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetAxis( axisName );
            }
        }
    }
}
