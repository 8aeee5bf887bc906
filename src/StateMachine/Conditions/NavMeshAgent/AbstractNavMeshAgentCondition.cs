/*
 * Base for NavMeshAgent conditions. On state entry it looks up the NavMeshAgent component on the
 * parameter's GameObject and caches it, so subclasses read the cached agent in Validate without
 * calling GetComponent each time.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    public abstract class AbstractNavMeshAgentCondition : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private GameObjectParameter agent;

        private UnityEngine.AI.NavMeshAgent cachedNavMeshAgent;

        protected UnityEngine.AI.NavMeshAgent CachedNavMeshAgent
        {
            get { return cachedNavMeshAgent; }
        }

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // If the parameter yields no object, the cached agent is left as it was. GetComponent
            // yields null when the object has no NavMeshAgent.
            if (agent.Value)
                cachedNavMeshAgent = agent.Value.GetComponent<UnityEngine.AI.NavMeshAgent>();
        }
    }
}
