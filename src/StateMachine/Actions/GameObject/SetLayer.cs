/*
 * On state entry, moves the target object to a layer chosen in the Inspector, passing
 * includeChildren on to the SetLayer extension method.
 */
using elbeRo.Attributes;
using elbeRo.Extensions;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Set Layer")]
	public sealed class SetLayer : AbstractGameObjectAction
	{
		[SerializeField, LayerField]
		private int layer;

		[SerializeField]
		private bool includeChildren;


		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				GameObject.SetLayer(layer, includeChildren);
			}
		}
	}
}
