/*
 * Collects the colliders on the masked layers that overlap a capsule between point1 and point2
 * with the given radius, and stores them as a Collider array in a referenced parameter. It queries
 * once on state entry and, when everyFrame is set, again on each state update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: OverlapCapsule")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.OverlapCapsule.html")]
	public sealed class OverlapCapsule : SerializedAction
	{
		[SerializeField]
		[Tooltip("The center of the sphere at the start of the capsule.")]
		private Vector3Parameter point1;
		
		[SerializeField]
		[Tooltip("The center of the sphere at the end of the capsule.")]
		private Vector3Parameter point2;
		
		/// <summary>
		/// Radius of the spheres at both capsule ends.
		/// </summary>
		[SerializeField]
		private FloatParameter radius;

		[SerializeField]
		private LayerMask layerMask = -1;

		[SerializeField]
		private QueryTriggerInteraction queryTrigger;

		[SerializeField]
		private bool everyFrame;

		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		[Tooltip("An array of collider.")]
		private InstanceParameter colliders;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapCapsule();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				PerformOverlapCapsule();
			}
		}

		private void PerformOverlapCapsule()
		{
			// The previous array is replaced on every run.
			colliders.Value = UnityEngine.Physics.OverlapCapsule(point1, point2, radius, layerMask.value, queryTrigger);
		}
	}
}
