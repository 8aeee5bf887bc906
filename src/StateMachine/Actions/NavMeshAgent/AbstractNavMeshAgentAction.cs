/*
 * Base for actions on a NavMeshAgent. On state entry it looks up the agent on the base class's
 * GameObject or its children and caches it for subclasses. Subclasses must call base.OnStateEnter
 * before they use Agent.
 */
using elbeRo.StateMachine.Actions.GameObject;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    public abstract class AbstractNavMeshAgentAction : AbstractGameObjectAction
    {
        private UnityEngine.AI.NavMeshAgent navMeshAgent;

        protected UnityEngine.AI.NavMeshAgent Agent
        {
            get
            {
                return navMeshAgent;
            }
        }

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (GameObject)
            {
                // If GameObject is missing, the agent cached on an earlier entry, or null, stays
                // in place.
                navMeshAgent = GameObject.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
            }
        }
    }
}
