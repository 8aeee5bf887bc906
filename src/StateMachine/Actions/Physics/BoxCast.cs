/*
 * Sweeps a box through the scene and publishes whether it hit something, along with the hit
 * details, to referenced parameters. The cast runs on state entry and again on each state update
 * only when everyFrame is set, and both paths share PerformBoxCast.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: BoxCast")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.BoxCast.html")]
	public sealed class BoxCast : SerializedAction
	{
		[SerializeField]
		private Vector3Parameter center;

		[SerializeField]
		private Vector3Parameter halfExtend;

		[SerializeField]
		private Vector3Parameter direction;

		[SerializeField]
		private QuaternionParameter orientation;

		[SerializeField]
		private FloatParameter maxDistance = Mathf.Infinity;

		/// <summary>
		/// -1 sets every bit, so by default all layers are tested.
		/// </summary>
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
			RaycastHit hitInformation;
			hit.Value = UnityEngine.Physics.BoxCast(center, halfExtend, direction, out hitInformation, orientation, maxDistance, layerMask.value, queryTrigger);
			// Written on every cast, hit or miss, so read hit before trusting it.
			hitInfo.Value = hitInformation;
		}
	}
}
