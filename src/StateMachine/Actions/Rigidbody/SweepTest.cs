/*
 * On state entry, sweeps the target Rigidbody's colliders along a direction and stores whether
 * something was hit and what it was. The sweep runs once per entry, and nothing is written when
 * there is no Rigidbody.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: SweepTest")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbod.SweepTest.html")]
	public sealed class SweepTest : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter direction = default;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private BoolParameter hit = default;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is a RaycastHit")]
		private InstanceParameter result = default;
		[SerializeField]
		private FloatParameter maxDistance = float.PositiveInfinity;
		[SerializeField]
		private QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.Ignore;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				hit.Value = Rigidbody.SweepTest(direction, out RaycastHit hitInfo, maxDistance, queryTriggerInteraction);
				// When nothing is hit, hitInfo holds the default RaycastHit, so check hit before
				// using result.
				result.Value = hitInfo;
			}
		}
	}
}
