/*
 * On state entry, drives the animator's forward and angle float parameters toward zero, hashing
 * the parameter names anew on every entry.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Stop Animator")]
    public sealed class StopAnimator : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private string forwardParameterName = "Forward";
        [SerializeField]
        private float forwardDampTime = 0.15f;
        [SerializeField]
        private string angleParameterName = "Angle";
        [SerializeField]
        private float angleDampTime = 0.15f;
        private UnityEngine.Animator cachedAnimator;
        private int forwardHash;
        private int angleHash;

        public override void OnStateEnter() {
            base.OnStateEnter();
            forwardHash = UnityEngine.Animator.StringToHash(forwardParameterName);
            angleHash = UnityEngine.Animator.StringToHash(angleParameterName);
            // Looks only on the agent's own object; if no Animator is there, the SetFloat calls
            // that follow fail.
            cachedAnimator = Agent.GetComponent<UnityEngine.Animator>();
            UpdateAnimatorParameter();
        }

        private void UpdateAnimatorParameter() {
            // A fixed one-second step, far longer than the 0.15 s default damp time, moves each
            // value most of the way to zero in this single call.
            cachedAnimator.SetFloat(forwardHash, 0f, forwardDampTime, 1f);
            cachedAnimator.SetFloat(angleHash, 0f, angleDampTime, 1f);
        }
    }
}
