/*
 * Copies the body's RigidbodyConstraints2D flags into an instance parameter once, when the state
 * is entered, so later actions can read which axes are frozen.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-constraints.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Constraints")]
	public sealed class GetConstraints : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter constraints;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// With no body available the write is skipped and the parameter keeps its earlier
			// value.
			if (Rigidbody2D)
			{
				constraints.Value = Rigidbody2D.constraints;
			}
		}
	}
}
