/*
 * Sweeps a capsule, defined by two sphere centres and a shared radius, along a direction and
 * reports whether it struck a collider, along with the hit details. The cast runs on state entry
 * and again on each state update only if everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: CapsuleCast")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.CapsuleCast.html")]
	public sealed class CapsuleCast : SerializedAction
	{
		[SerializeField]
		[Tooltip("The center of the sphere at the start of the capsule.")]
		private Vector3Parameter point1;
		
		[SerializeField]
		[Tooltip("The center of the sphere at the end of the capsule.")]
		private Vector3Parameter point2;
		
		/// <summary>
		/// Radius of both end spheres; the capsule spans the space between them.
		/// </summary>
		[SerializeField]
		private FloatParameter radius;
		
		[SerializeField]
		private Vector3Parameter direction;

		[SerializeField]
		private FloatParameter maxDistance = Mathf.Infinity;

		[SerializeField]
		private LayerMask layerMask = -1;

		[SerializeField]
		private QueryTriggerInteraction queryTrigger;

		[SerializeField]
		private bool everyFrame;
		
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference, Optional=ParameterAttribute.OptionalType.Optional)]
		private BoolParameter hit;

		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter hitInfo;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				PerformCast();
			}
		}

		private void PerformCast()
		{
			RaycastHit hitInformation;
			// The boolean result goes to hit and the out value to hitInfo, so both outputs
			// describe the same cast.
			hit.Value = UnityEngine.Physics.CapsuleCast(point1, point2, radius, direction, out hitInformation, maxDistance, layerMask.value, queryTrigger);
			hitInfo.Value = hitInformation;
		}
	}
}
