/*
 * Spins the target Rigidbody with a torque given in the body's local axes, so the same vector
 * turns with the body. It runs once on the first fixed update after entering the state, or on
 * every fixed update with everyFrame.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: AddRelativeTorque")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.AddRelativeTorque.html")]
    public sealed class AddRelativeTorque : AbstractRigidbodyAction
    {
        [SerializeField]
        private Vector3Parameter torque = default;
        [SerializeField, Tooltip("The method used to apply the force to its targets.")]
        private ForceMode forceMode = ForceMode.Force;
        [SerializeField]
        private bool everyFrame = false;

        private bool wasExecuted = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            // Re-arms the single application for this new state visit.
            wasExecuted = false;
        }

        public override void OnStateFixedUpdated ( )
        {
            base.OnStateFixedUpdated();

            // The flag is set before the Rigidbody check, so a missing body on the first step
            // means no torque this visit unless everyFrame is on.
            if (!wasExecuted || everyFrame)
            {
                wasExecuted = true;

                if (Rigidbody)
                {
                    Rigidbody.AddRelativeTorque(torque, forceMode);
                }
            }
        }
    }
}
