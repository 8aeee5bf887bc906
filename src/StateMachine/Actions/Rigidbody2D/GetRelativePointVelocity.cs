/*
 * On state entry, reads a point in the body's local space from relativePoint and writes that
 * point's velocity into the veloctiy parameter.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.GetRelativePointVelocity.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Relative Point Velocity")]
	public sealed class GetRelativePointVelocity : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter relativePoint;

		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter veloctiy;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				// Unlike GetPointVelocity, the input is local to the body, so the same value names
				// the same spot on the body as it turns. The reading is taken once.
				veloctiy.Value = Rigidbody2D.GetRelativePointVelocity(relativePoint);
			}
		}
	}
}
