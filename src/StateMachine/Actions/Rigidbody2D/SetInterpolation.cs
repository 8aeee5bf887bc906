/*
 * On state entry, sets how the body smooths its rendered movement between physics steps, from a
 * serialized enum that defaults to Interpolate.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-interpolation.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Interpolation")]
	public sealed class SetInterpolation : AbstractRigidbody2DAction
	{
		[SerializeField]
		private RigidbodyInterpolation2D interpolation = RigidbodyInterpolation2D.Interpolate;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.interpolation = interpolation;
			}
		}
	}
}
