/*
 * Copies the target Rigidbody's world position into a vector parameter on state entry. With
 * everyFrame set it copies again on each state update, so the parameter tracks the body while the
 * state stays active.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Position")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-position.html")]
    public sealed class GetPosition : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter position = default;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                position.Value = Rigidbody.position;
            }
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            // Entry has already written once, so this only refreshes, and it silently skips frames
            // where no Rigidbody is found.
            if (everyFrame && Rigidbody)
            {
                position.Value = Rigidbody.position;
            }
        }
    }
}
