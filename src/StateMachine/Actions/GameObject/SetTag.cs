/*
 * On state entry, assigns a tag picked in the Inspector to the target object, if there is one.
 */
using elbeRo.Attributes;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Set Tag")]
	public sealed class SetTag : AbstractGameObjectAction
	{
		[SerializeField, Tag]
		private string tag;

		[SerializeField]
		private bool includeChildren;


		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				GameObject.tag = tag;
			}
		}
	}
}
