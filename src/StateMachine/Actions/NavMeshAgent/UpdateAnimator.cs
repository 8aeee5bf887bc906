/*
 * Keeps the animator's forward and angle parameters in step with the agent's steering, with
 * damping, on state entry and, when everyFrame is set, on each update.
 */
using UnityEngine;
using elbeRo.Extensions;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Update Animator")]
    public sealed class UpdateAnimator : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private bool everyFrame;
        [SerializeField]
        private string forwardParameterName = "Forward";
        [SerializeField]
        private float forwardDampTime = 0.15f;
        [SerializeField]
        private string angleParameterName = "Angle";
        [SerializeField]
        private float angleDampTime = 0.15f;
        /// <summary>
        /// Used only as the argument to GetWeightedAngularVelocity.
        /// </summary>
        [SerializeField]
        private float angleResponseTime = 0.6f;
        private UnityEngine.Animator cachedAnimator;
        private int forwardHash;
        private int angleHash;

        public override void OnStateEnter() {
            base.OnStateEnter();
            forwardHash = UnityEngine.Animator.StringToHash(forwardParameterName);
            angleHash = UnityEngine.Animator.StringToHash(angleParameterName);
            // Looked up on the agent's own object on every entry; if no Animator is there, the
            // SetFloat calls below fail.
            cachedAnimator = Agent.GetComponent<UnityEngine.Animator>();
            UpdateAnimatorParameter();
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                UpdateAnimatorParameter();
            }
        }

        private void UpdateAnimatorParameter() {
            // Example: a desired velocity of (3,0,4) while facing (0,0,1) projects to (0,0,4), so
            // forward is 4; backing at (0,0,-2) also gives 2, because magnitude is unsigned.
            UnityEngine.Vector3 projectedVelocity = UnityEngine.Vector3.Project(Agent.desiredVelocity, Agent.transform.forward);
            float forward = projectedVelocity.magnitude;
            // Damping uses this frame's delta time, so repeated per-frame calls ease toward the
            // target rather than jumping to it.
            cachedAnimator.SetFloat(forwardHash, forward, forwardDampTime, UnityEngine.Time.deltaTime);

            float angle = Agent.GetWeightedAngularVelocity(angleResponseTime);
            cachedAnimator.SetFloat(angleHash, angle, angleDampTime, UnityEngine.Time.deltaTime);
        }
    }
}
