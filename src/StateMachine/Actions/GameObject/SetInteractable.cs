/*
 * On state entry, applies a serialized interactable flag, hidden in the Inspector, to the target
 * object through an extension method.
 */
using elbeRo.Extensions;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
	[AddComponentMenu("GameObject/Set Interactable")]
	public class SetInteractable : AbstractGameObjectAction
	{
		[SerializeField, HideInInspector]
		private bool interactable;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				GameObject.SetInteractable(interactable);
			}
		}
	}
}
