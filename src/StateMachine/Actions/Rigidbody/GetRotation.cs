/*
 * Copies the target Rigidbody's world rotation into a quaternion parameter on state entry. With
 * everyFrame set it copies again on each state update, so the parameter follows the body while the
 * state stays active.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Rotation")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-rotation.html")]
    public sealed class GetRotation : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter rotation = default;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                rotation.Value = Rigidbody.rotation;
            }
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            // Entry has already written once, so this only refreshes, and it skips frames where no
            // Rigidbody is found.
            if (everyFrame && Rigidbody)
            {
                rotation.Value = Rigidbody.rotation;
            }
        }
    }
}
