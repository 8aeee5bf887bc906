/*
 * On state entry, reads the target Rigidbody2D's angular drag into a float parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Angular Drag")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-angularDrag.html")]
	public sealed class GetAngularDrag : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter angularDrag = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody2D)
			{
				// This is a snapshot taken on entry and is not kept up to date while the state
				// runs.
				angularDrag.Value = Rigidbody2D.angularDrag;
			}
		}
	}
}
