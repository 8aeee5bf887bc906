/*
 * On state entry, sets the target object's active flag from a bool parameter that defaults to
 * true, through an extension that also notifies its children.
 */
using elbeRo.Extensions;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Set Active")]
	public sealed class SetActive : AbstractGameObjectAction
	{
		[SerializeField]
		private BoolParameter active = true;

		
		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				GameObject.SetActiveAndNotifyChildren(active);
			}
		}
	}
}
