/*
 * Casts a line segment from start to end against the colliders on the masked layers, and publishes
 * whether it hit, along with the hit details. It runs on state entry and repeats on each state
 * update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: Linecast")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.Linecast.html")]
	public sealed class Linecast : SerializedAction
	{
		[SerializeField]
		private Vector3Parameter start;

		[SerializeField]
		private Vector3Parameter end;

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
			PerformLineCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				PerformLineCast();
			}
		}

		private void PerformLineCast()
		{
			RaycastHit hitInformation;
			// The length comes from the two points, so no maxDistance field is needed.
			hit.Value = UnityEngine.Physics.Linecast(start, end, out hitInformation, layerMask.value, queryTrigger);
			hitInfo.Value = hitInformation;
		}
	}
}
