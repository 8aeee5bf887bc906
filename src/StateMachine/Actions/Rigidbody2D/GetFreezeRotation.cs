/*
 * Stores whether the body's rotation is frozen in a bool parameter once, on state entry.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-freezeRotation.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Freeze Rotation")]
	public sealed class GetFreezeRotation : AbstractRigidbody2DAction
	{
		/// <summary>
		/// The true initializer is only the starting value, and entering the state overwrites it
		/// whenever a body exists.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private BoolParameter freezeRotation = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				freezeRotation.Value = Rigidbody2D.freezeRotation;
			}
		}
	}
}
