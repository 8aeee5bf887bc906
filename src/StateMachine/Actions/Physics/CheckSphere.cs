/*
 * Tests whether a sphere at origin with the given radius overlaps any collider on the masked
 * layers, and writes the result to a referenced boolean, on state entry and optionally on each
 * state update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: CheckSphere")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.CheckSphere.html")]
	public sealed class CheckSphere : SerializedAction
	{
		[SerializeField]
		private Vector3Parameter origin;

		[SerializeField]
		private FloatParameter radius;

		/// <summary>
		/// All bits are set by default, so every layer counts.
		/// </summary>
		[SerializeField]
		private LayerMask layerMask = -1;

		[SerializeField]
		private QueryTriggerInteraction queryTrigger;

		[SerializeField]
		private bool everyFrame;

		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private BoolParameter hit;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformCheckSphere();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			// The test is only repeated when everyFrame is on.
			if (everyFrame)
			{
				PerformCheckSphere();
			}
		}

		private void PerformCheckSphere()
		{
			hit.Value = UnityEngine.Physics.CheckSphere(origin, radius, layerMask.value, queryTrigger);
		}
	}
}
