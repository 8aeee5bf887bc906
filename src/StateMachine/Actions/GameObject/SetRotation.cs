/*
 * Sets the target object's world rotation from a quaternion parameter on state entry. When
 * everyFrame is set, it sets it again on every state update, so a changing parameter keeps turning
 * the object.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Set Rotation")]
	public sealed class SetRotation : AbstractGameObjectAction
	{
		[SerializeField]
		private QuaternionParameter rotation;

		[SerializeField]
		private bool everyFrame;



        public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				GameObject.transform.rotation = rotation.Value;
			}
		}

        public override void OnStateUpdated()
		{
			base.OnStateUpdated();

			// Without everyFrame, rotations applied later by other code stand.
			if (everyFrame)
			{
				if (GameObject)
				{
					GameObject.transform.rotation = rotation.Value;
				}
			}
		}
	}
}
