/*
 * Copies the body's rotation angle, a float, into a parameter on state entry. When everyFrame is
 * enabled it copies it again on every state update.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-rotation.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Rotation")]
	public sealed class GetRotation : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter rotation;
    
		/// <summary>
		/// When false, the only value stored is the snapshot taken on entry.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				rotation.Value = Rigidbody2D.rotation;
			}
		}
    
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			// Both conditions must hold. A missing body skips only that update, and the refresh
			// resumes if a body is available on a later update.
			if (everyFrame && Rigidbody2D)
			{
				rotation.Value = Rigidbody2D.rotation;
			}
		}
	}
}
