using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
	// The base class from GameObject/GameObject.cs on its own, so the Animator actions build before that
	// file joins the build (GameObject issue); once it does, this file goes.
	public abstract class AbstractGameObjectAction : SerializedAction, IStateMachineAction
	{
		[SerializeField] GameObjectParameter gameObject;

		protected UnityEngine.GameObject GameObject => gameObject.Value;
	}
}
