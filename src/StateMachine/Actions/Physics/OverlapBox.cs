/*
 * Collects every collider that touches or lies inside a box, given by centre, half extents and
 * orientation, on the masked layers, and stores the Collider array in a referenced parameter. The
 * query runs on state entry and, with everyFrame set, on each state update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: OverlapBox")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.OverlapBox.html")]
	public sealed class OverlapBox : SerializedAction
	{
		[SerializeField]
		private Vector3Parameter center;

		[SerializeField]
		private Vector3Parameter halfExtend;

		[SerializeField]
		private QuaternionParameter orientation;

		[SerializeField]
		private LayerMask layerMask = -1;

		[SerializeField]
		private QueryTriggerInteraction queryTrigger;

		[SerializeField]
		private bool everyFrame;

		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of collider.")]
		private InstanceParameter colliders;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapBox();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				PerformOverlapBox();
			}
		}

		private void PerformOverlapBox()
		{
			// Each run replaces the stored array, so readers see only the latest result.
			colliders.Value = UnityEngine.Physics.OverlapBox(center, halfExtend, orientation, layerMask.value, queryTrigger);
		}
	}
}
