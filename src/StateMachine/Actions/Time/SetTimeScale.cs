using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Time
{
	/// <summary>
	/// Sets the game time scale.
	/// </summary>
	[AddComponentMenu("Time/Time: Set Time Scale")]
	public sealed class SetTimeScale : SerializedAction, IStateMachineAction
	{
		/// <summary>
		/// Determines if the time scale should be set every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// Determines the time scale value to set.
		/// </summary>
		[SerializeField]
		private FloatParameter timeScale = 1f;
		
		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			UnityEngine.Time.timeScale = timeScale;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				UnityEngine.Time.timeScale = timeScale;
			}
		}
	}
}
