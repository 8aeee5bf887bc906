/*
 * Turns the target Rigidbody toward a rotation read from a quaternion parameter. It does this once
 * on the first state update after entry, or on every state update with everyFrame. The call runs
 * from the update callback.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Move Rotation")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.MoveRotation.html")]
    public sealed class MoveRotation : AbstractRigidbodyAction
    {
        [SerializeField]
        private QuaternionParameter rotation = default;
        [SerializeField]
        private bool everyFrame = false;

        private bool wasExecuted = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            // Re-arms the single rotation for this new state visit.
            wasExecuted = false;
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            // The flag is set before the Rigidbody check, so a missing body on the first update
            // skips the rotation for this visit unless everyFrame is on.
            if (!wasExecuted || everyFrame)
            {
                wasExecuted = true;

                if (Rigidbody)
                {
                    Rigidbody.MoveRotation(rotation);
                }
            }
        }
    }
}
