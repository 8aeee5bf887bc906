/*
 * Converts a world-space direction into the body's local space on state entry, reading worldVector
 * and writing localVector. Unlike GetPoint, only the body's rotation affects the result, not its
 * position.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.GetVector.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Vector")]
	public sealed class GetVector : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter worldVector;

		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter localVector;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				// Computed once, so if the body rotates later, localVector is not refreshed.
				localVector.Value = Rigidbody2D.GetVector(worldVector);
			}
		}
	}
}
