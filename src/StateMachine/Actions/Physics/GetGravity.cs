/*
 * Copies the global physics gravity into a referenced Vector3 once on state entry; later changes
 * to gravity during the state are not picked up.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: Get Gravity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics-gravity.html")]
	public sealed class GetGravity : SerializedAction
	{
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter gravity;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			gravity.Value = UnityEngine.Physics.gravity;
		}
	}
}
