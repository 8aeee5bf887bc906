/*
 * Copies the target Rigidbody's linear drag into a float parameter once, on state entry. Without a
 * Rigidbody the parameter keeps its previous value.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Drag")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-drag.html")]
    public sealed class GetDrag : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter drag = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                drag.Value = Rigidbody.drag;
            }
        }
    }
}
