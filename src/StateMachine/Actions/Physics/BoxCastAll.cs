/*
 * Sweeps a box through the scene and stores every hit as an array of RaycastHit in a referenced
 * parameter. The query runs on state entry and, when everyFrame is set, again on each state
 * update, replacing the previous array each time.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: BoxCastAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.BoxCastAll.html")]
	public sealed class BoxCastAll : SerializedAction
	{
		[SerializeField]
		private Vector3Parameter center;

		[SerializeField]
		private Vector3Parameter halfExtend;

		[SerializeField]
		private Vector3Parameter direction;

		[SerializeField]
		private QuaternionParameter orientation;

		/// <summary>
		/// Infinity by default, so the sweep is unbounded unless a distance is given.
		/// </summary>
		[SerializeField]
		private FloatParameter maxDistance = Mathf.Infinity;

		[SerializeField]
		private LayerMask layerMask = -1;

		[SerializeField]
		private QueryTriggerInteraction queryTrigger;

		[SerializeField]
		private bool everyFrame;
		
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of RaycastHits")]
		private InstanceParameter hits;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformBoxCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				PerformBoxCast();
			}
		}

		private void PerformBoxCast()
		{
			hits.Value = UnityEngine.Physics.BoxCastAll(center, halfExtend, direction, orientation, maxDistance, layerMask.value, queryTrigger);
		}
	}
}
