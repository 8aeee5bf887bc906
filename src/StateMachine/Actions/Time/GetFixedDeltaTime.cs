using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Time
{
	/// <summary>
	/// Gets the time in seconds since the last FixedUpdate.
	/// </summary>
	[AddComponentMenu("Time/Time: Get Fixed DeltaTime")]
	public sealed class GetFixedDeltaTime : SerializedAction, IStateMachineAction
	{
		/// <summary>
		/// The seconds since the last fixed frame.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter store;

		/// <summary>
		/// Determines if the seconds since the last fixed frame should be updated every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// Determines if the seconds since the last fixed frame should be an unscaled value.
		/// </summary>
		[SerializeField]
		private bool unscaled = true;
		
		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			store.Value = unscaled ? UnityEngine.Time.fixedUnscaledDeltaTime : UnityEngine.Time.fixedDeltaTime;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				store.Value = unscaled ? UnityEngine.Time.fixedUnscaledDeltaTime : UnityEngine.Time.fixedDeltaTime;
			}
		}
	}
}
