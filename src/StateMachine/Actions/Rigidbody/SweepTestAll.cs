/*
 * On state entry, sweeps the target Rigidbody's colliders along a direction and stores every
 * collider hit, as a RaycastHit array, in the hits parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: SweepTestAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbod.SweepTestAll.html")]
	public sealed class SweepTestAll : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter direction = default;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of RaycastHit")]
		private InstanceParameter hits = default;
		[SerializeField]
		private FloatParameter maxDistance = float.PositiveInfinity;
		[SerializeField]
		private QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.Ignore;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// A new array is stored on each entry, replacing the previous one.
				hits.Value = Rigidbody.SweepTestAll(direction, maxDistance, queryTriggerInteraction);
			}
		}
	}
}
