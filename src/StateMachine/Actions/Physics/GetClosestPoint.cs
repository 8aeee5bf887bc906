/*
 * Computes the point on a collider, placed at a given position and rotation, that lies closest to
 * a given point, and writes it to a referenced Vector3. It computes once on state entry and again
 * on each state update if everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics
{
	[AddComponentMenu("Physics/Physics: GetClosestPoint")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics.GetClosestPoint.html")]
	public sealed class GetClosestPoint : SerializedAction
	{
		[SerializeField]
		private Vector3Parameter point;

		[SerializeField]
		private ObjectParameter collider;

		[SerializeField]
		private Vector3Parameter colliderPosition;

		[SerializeField]
		private QuaternionParameter colliderRotation;

		[SerializeField]
		private bool everyFrame;
		
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter closestPoint;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			closestPoint.Value = CalculateClosestPoint();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				closestPoint.Value = CalculateClosestPoint();
			}
		}

		private UnityEngine.Vector3 CalculateClosestPoint()
		{
			// The as cast yields null when the stored object is not a Collider.
			return UnityEngine.Physics.ClosestPoint(point, collider.Value as UnityEngine.Collider, colliderPosition, colliderRotation);
		}
	}
}
