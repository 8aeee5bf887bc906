/*
 * Applies one explosion force to the target Rigidbody per entry into its state, reading strength,
 * centre, radius and upward lift from parameters. OnStateEnter clears the flag, and the first
 * physics step that finds a Rigidbody applies the force with the chosen ForceMode.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;


namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: AddExplosionForce")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html")]
    public sealed class AddExplosionForce : AbstractRigidbodyAction
    {
        [SerializeField]
        private FloatParameter force = default;
        [SerializeField]
        private Vector3Parameter explosionPosition = default;
        [SerializeField, Tooltip("The radius of the sphere within which the explosion has its effect.")]
        private FloatParameter explosionRadius = default;
        [SerializeField, Tooltip("Adjustment to the apparent position of the explosion to make it seem to lift objects.")]
        private FloatParameter upwardsModifier = default;
        [SerializeField, Tooltip("The method used to apply the force to its targets.")]
        private ForceMode forceMode = ForceMode.Force;

        /// <summary>
        /// Cleared on each state entry and set only once the force has actually been applied.
        /// </summary>
        private bool wasExecuted = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            wasExecuted = false;
        }

        public override void OnStateFixedUpdated ( )
        {
            base.OnStateFixedUpdated();

            // The flag is set only when a Rigidbody exists, so a missing body is retried on every
            // fixed step instead of being skipped for this state visit.
            if (!wasExecuted && Rigidbody)
            {
                wasExecuted = true;
                // The parameter objects are passed straight to the call and convert implicitly to
                // float and Vector3.
                Rigidbody.AddExplosionForce(force, explosionPosition, explosionRadius, upwardsModifier, forceMode);
            }
        }
    }
}
