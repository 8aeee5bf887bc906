/*
 * On state entry, computes the velocity of a world-space point as if that point were fixed to the
 * body, and stores it in the veloctiy parameter.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.GetPointVelocity.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Point Velocity")]
	public sealed class GetPointVelocity : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter worldPoint;

		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter veloctiy;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				// Evaluated only once, so later motion of the body does not update the stored
				// velocity.
				veloctiy.Value = Rigidbody2D.GetPointVelocity(worldPoint);
			}
		}
	}
}
