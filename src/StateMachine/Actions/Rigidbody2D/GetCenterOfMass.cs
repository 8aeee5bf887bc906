/*
 * On state entry, copies the target Rigidbody2D's center of mass, relative to its transform, into
 * a Vector2 parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Center Of Mass")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-centerOfMass.html")]
	public sealed class GetCenterOfMass : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter centerOfMass = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody2D)
			{
				// Nothing is written when there is no Rigidbody2D, so the parameter keeps its
				// previous value.
				centerOfMass.Value = Rigidbody2D.centerOfMass;
			}
		}
	}
}
