/*
 * Converts a world-space point into the body's local space on state entry, reading the input from
 * worldPoint and writing the converted point to localPoint.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.GetPoint.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Point")]
	public sealed class GetPoint : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter worldPoint;

		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter localPoint;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				// worldPoint is passed directly and is read through the parameter's conversion to
				// Vector2. The result is a one-time snapshot and does not follow the body if it
				// moves later.
				localPoint.Value = Rigidbody2D.GetPoint(worldPoint);
			}
		}
	}
}
