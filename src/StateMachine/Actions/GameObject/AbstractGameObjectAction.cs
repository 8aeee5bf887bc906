// The smallest version of AbstractGameObjectAction (declared in GameObject.cs, which another issue brings into the
// build) for the NavMeshAgent actions; drop this file once GameObject.cs is built.
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GameObject
{
	public abstract class AbstractGameObjectAction : SerializedAction, IStateMachineAction
	{
		[SerializeField] GameObjectParameter gameObject;

		protected UnityEngine.GameObject GameObject => gameObject.Value;
	}
}
