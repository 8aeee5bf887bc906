/*
 * Runs a state machine controller. Start takes an optional initial state (null by default), and
 * Play switches state by name. The owner forwards Update, FixedUpdate, LateUpdate and Animator IK
 * calls. The enter and exit events pass the runtime and two states. Pause, Continue and Stop
 * control running, and parameter overrides can be applied as a list.
 */
using System;
using System.Collections.Generic;
using elbeRo.Database;
using elbeRo.Debugging;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;
using elbeRo.Utilities;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public interface IStateMachineRuntime : IDisposable
	{
		event Action< IStateMachineRuntime, IState, IState > OnStateEnter;
		event Action< IStateMachineRuntime, IState, IState > OnStateExit;

		IState State
		{
			get;
		}

		IStateMachineController Controller
		{
			get;
		}

		bool IsRunning
		{
			get;
		}

		bool IsPaused
		{
			get;
		}

		StateRuntimeInfo GetCurrentStateRuntimeInfo();

		TransitionRuntimeInfo GetCurrentTransitionRuntimeInfo();

		void Start( IState initialState = null );

		void Play( string stateName );

		void Update();

		void FixedUpdate();

		void LateUpdate();

		void OnAnimatorIK( int layer );

		void OnAnimatorMove();

		void Pause();

		void Stop();

		void Continue();

		void ApplyParameterOverrides( System.Collections.Generic.IList<ParameterOverride> parameterOverrides );

		void SetState( IState state );
	}
}
