/*
 * Reads the body's linear drag into a float parameter once on state entry, so other actions get a
 * snapshot that is not refreshed while the state stays active.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-drag.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Drag")]
	public sealed class GetDrag : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter drag;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// A missing body leaves the parameter untouched.
			if (Rigidbody2D)
			{
				drag.Value = Rigidbody2D.drag;
			}
		}
	}
}
