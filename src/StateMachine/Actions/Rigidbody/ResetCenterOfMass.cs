/*
 * Resets the target Rigidbody's centre of mass to the value computed from its colliders, once on
 * each state entry. It does nothing when no Rigidbody is found.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: ResetCenterOfMass")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.ResetCenterOfMass.html")]
    public sealed class ResetCenterOfMass : AbstractRigidbodyAction
    {
        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                Rigidbody.ResetCenterOfMass();
            }
        }
    }
}
