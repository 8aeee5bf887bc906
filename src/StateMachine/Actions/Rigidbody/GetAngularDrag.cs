/*
 * Copies the target Rigidbody's angular drag into a float parameter once, when the state is
 * entered. Without a Rigidbody the parameter keeps its previous value, and later changes are not
 * tracked.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Angular Drag")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-angularDrag.html")]
    public sealed class GetAngularDrag : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter angularDrag = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                angularDrag.Value = Rigidbody.angularDrag;
            }
        }
    }
}
