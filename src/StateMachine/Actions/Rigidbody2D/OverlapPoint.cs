/*
 * On state entry, tests whether a world-space point lies inside any collider attached to the body,
 * and stores the answer in a bool parameter.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.OverlapPoint.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: OverlapPoint")]
	public sealed class OverlapPoint : AbstractRigidbody2DAction
	{
		[SerializeField]
		private Vector2Parameter worldPoint;
    
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private BoolParameter overlaps;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				// Evaluated once, so moving the body or the point later leaves the stored answer
				// unchanged.
				overlaps.Value = Rigidbody2D.OverlapPoint(worldPoint);
			}
		}
	}
}
