/*
 * Tests whether a box, given by centre, half extents and orientation, overlaps any collider on the
 * chosen layers, and writes the result to a referenced boolean. Unlike BoxCast, it does not move
 * the box.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: CheckBox")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.CheckBox.html")]
	public sealed class CheckBox : SerializedAction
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
		private BoolParameter hit;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformCheckBox();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			// Repeats the test on each update only when everyFrame is set; otherwise hit keeps the
			// result from state entry.
			if (everyFrame)
			{
				PerformCheckBox();
			}
		}

		private void PerformCheckBox()
		{
			hit.Value = UnityEngine.Physics.CheckBox(center, halfExtend, orientation, layerMask.value, queryTrigger);
		}
	}
}
