/*
 * Overwrites the global 3D physics gravity with a configured vector once, on state entry. The
 * setting is shared by every rigidbody in the scene, and state updates leave it alone.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
    [AddComponentMenu("Physics/Physics: Set Gravity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics-gravity.html")]
    public sealed class SetGravity : SerializedAction, IStateMachineAction
    {
        [SerializeField] private Vector3Parameter gravity;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Physics.gravity = gravity;
        }
    }
}
