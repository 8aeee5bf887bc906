/*
 * Records whether the body is kinematic in a bool parameter when the state is entered; the value
 * is not refreshed afterwards.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-isKinematic.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Is Kinematic")]
	public sealed class GetIsKinematic : AbstractRigidbody2DAction
	{
		/// <summary>
		/// Holds true until the first successful read replaces it.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private BoolParameter isKinematic = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				isKinematic.Value = Rigidbody2D.isKinematic;
			}
		}
	}
}
