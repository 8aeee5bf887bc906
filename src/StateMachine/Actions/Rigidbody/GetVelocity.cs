/*
 * Copies the target Rigidbody's linear velocity into a vector parameter on state entry. With
 * everyFrame set it copies again on each state update, so the parameter tracks the current speed
 * and direction while the state stays active.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Velocity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-velocity.html")]
    public sealed class GetVelocity : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter velocity = default;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                velocity.Value = Rigidbody.velocity;
            }
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            // Entry has already written once, so this only refreshes, and it skips frames where no
            // Rigidbody is found.
            if (everyFrame && Rigidbody)
            {
                velocity.Value = Rigidbody.velocity;
            }
        }
    }
}
