/*
 * On state entry, replaces the target Rigidbody's position and rotation freeze flags with the
 * configured set.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Constraints")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-constraints.html")]
	public sealed class SetConstraints : AbstractRigidbodyAction
	{
		/// <summary>
		/// The default is the enum's zero value, None, so an unedited action clears every freeze
		/// the body had.
		/// </summary>
		[SerializeField]
		private RigidbodyConstraints constraints = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.constraints = constraints;
			}
		}
	}
}
