using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Time
{
	/// <summary>
	/// Gets the time in seconds since the last frame (Read Only).
	/// </summary>
	[AddComponentMenu("Time/Time: Get DeltaTime")]
	public sealed class GetDeltaTime : SerializedAction, IStateMachineAction
	{
		/// <summary>
		/// The seconds since the last frame.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter store;

		/// <summary>
		/// Determines if the seconds since the last frame should be updated every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// Determines if the seconds since the last frame should be an unscaled value.
		/// </summary>
		[SerializeField]
		private bool unscaled = true;
		
		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			store.Value = unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				store.Value = unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
			}
		}
	}
}
