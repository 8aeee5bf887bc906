using UnityEngine;

namespace elbeRo.StateMachine.Actions.Handheld
{
    /// <summary>
    /// Triggers vibration of the handheld device.
    /// </summary>
	[AddComponentMenu("Handheld/Handheld: Vibrate")]
	public sealed class Vibrate : SerializedAction, IStateMachineAction
    {
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			UnityEngine.Handheld.Vibrate();
		}
	}
}
