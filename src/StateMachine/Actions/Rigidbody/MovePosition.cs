/*
 * Moves the target Rigidbody toward a world position read from a parameter. It does this once on
 * the first state update after entry, or on every state update with everyFrame. The call runs from
 * the update callback, not the fixed one.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Move Position")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.MovePosition.html")]
    public sealed class MovePosition : AbstractRigidbodyAction
    {
        [SerializeField]
        private Vector3Parameter position = default;
        [SerializeField]
        private bool everyFrame = false;

        private bool wasExecuted = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            // Re-arms the single move for this new state visit.
            wasExecuted = false;
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            // The flag is set before the Rigidbody check, so a missing body on the first update
            // skips the move for this visit unless everyFrame is on.
            if (!wasExecuted || everyFrame)
            {
                wasExecuted = true;

                if (Rigidbody)
                {
                    Rigidbody.MovePosition(position);
                }
            }
        }
    }
}
