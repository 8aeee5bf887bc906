/*
 * Enables or disables a Collider from a bool parameter when its state is entered, and again on
 * each state update if everyFrame is set. The target comes from colliderParameter on the base
 * action; on entry a value that is not a Collider logs an error, while updates skip it silently.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Collider
{
	[AddComponentMenu ("Collider/Toggle Collider")]
	public sealed class ToggleCollider : AbstractColliderAction
	{
		[SerializeField] private BoolParameter enable;
		[SerializeField] private bool everyFrame;

		public override void OnStateEnter ()
		{
			base.OnStateEnter ();
			if (colliderParameter.Value) {
				UnityEngine.Collider col = colliderParameter.Value as UnityEngine.Collider;
				if (col != null) {
					col.enabled = enable.Value;
				} else {
					Debug.LogError (colliderParameter.Value + " doesn't have a Collider");
				}
			}
		}

		public override void OnStateUpdated ()
		{
			base.OnStateUpdated ();
			if (everyFrame && colliderParameter.Value) {
				UnityEngine.Collider col = colliderParameter.Value as UnityEngine.Collider;
				if (col != null) {
					col.enabled = enable.Value;
				}
			}
		}
	}
}
