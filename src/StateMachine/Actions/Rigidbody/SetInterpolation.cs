/*
 * On state entry, sets how the target Rigidbody's rendered transform is smoothed between physics
 * steps.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Interpolation")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-interpolation.html")]
	public sealed class SetInterpolation : AbstractRigidbodyAction
	{
		/// <summary>
		/// Defaults to Interpolate, so an unedited action smooths motion using the previous physics
		/// step.
		/// </summary>
		[SerializeField]
		private RigidbodyInterpolation interpolation = RigidbodyInterpolation.Interpolate;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.interpolation = interpolation;
			}
		}
	}
}
