/*
 * On state entry, copies the target Rigidbody2D's angular velocity, in degrees per second, into a
 * float parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Angular Velocity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-angularVelocity.html")]
	public sealed class GetAngularVelocity : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter angularVelocity = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody2D)
			{
				// Read only once, on entry; later changes in spin are not tracked.
				angularVelocity.Value = Rigidbody2D.angularVelocity;
			}
		}
	}
}
