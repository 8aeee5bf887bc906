/*
 * Copies the target Rigidbody's centre of mass in world space into a vector parameter on state
 * entry. With everyFrame set it copies again on each state update, so the value follows the body
 * as it moves and turns.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get World Center Of Mass")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-worldCenterOfMass.html")]
    public sealed class GetWorldCenterOfMass : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter worldCenterOfMass = default;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                worldCenterOfMass.Value = Rigidbody.worldCenterOfMass;
            }
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            // Entry has already written once, so this only refreshes, and it skips frames where no
            // Rigidbody is found.
            if (everyFrame && Rigidbody)
            {
                worldCenterOfMass.Value = Rigidbody.worldCenterOfMass;
            }
        }
    }
}
