/*
 * Places the target object at a world-space position taken from a parameter on state entry. When
 * everyFrame is set, it does this again on every state update, so a changing parameter keeps
 * moving the object.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Set Position")]
	public sealed class SetPosition : AbstractGameObjectAction
	{
		[SerializeField]
		private Vector3Parameter position;

		[SerializeField]
		private bool everyFrame;

		

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				GameObject.transform.position = position.Value;
			}
		}


        public override void OnStateUpdated()
		{
			base.OnStateUpdated();

			// Without everyFrame, later moves by other code are left alone.
			if (everyFrame)
			{
				if (GameObject)
				{
					GameObject.transform.position = position.Value;
				}
			}
		}
	}
}
