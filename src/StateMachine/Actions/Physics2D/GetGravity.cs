/*
 * Copies the current global 2D physics gravity into a Vector2 parameter once, on state entry.
 * Later changes to gravity while the state stays active are not picked up.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: Get Gravity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D-gravity.html")]
    public sealed class GetGravity : SerializedAction, IStateMachineAction
    {
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)] private Vector2Parameter gravity;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            gravity.Value = UnityEngine.Physics2D.gravity;
        }
    }
}
