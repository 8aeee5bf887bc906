using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
	public abstract class AbstractGameObjectAction : SerializedAction, IStateMachineAction
	{
		[SerializeField] GameObjectParameter gameObject;

		protected UnityEngine.GameObject GameObject => gameObject.Value;
	}
}
