/*
 * Runs a clone of a state machine controller: enters the first valid state; on each update takes
 * the first valid any-state transition or else the first valid transition of the state, entering
 * nested state machines at their first valid node, and runs the state's actions when it stays.
 */
using System;
using System.Collections.Generic;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
	/// <summary>
	/// Wraps the controller clone and is driven from outside: the host calls Start or Play, then
	/// forwards Update, FixedUpdate, LateUpdate and the animator callbacks, and calls Dispose when
	/// done; every state change goes through SetState.
	/// </summary>
	public class StateMachineRuntime : IStateMachineRuntime
	{
		/// <summary>
		/// Raised after the new state's OnEnter, with the runtime, the previous state (null on the
		/// first entry) and the new state; not raised when the new state is null.
		/// </summary>
		public event Action<IStateMachineRuntime, IState, IState> OnStateEnter;
		/// <summary>
		/// Raised after the old state's OnExit, with the runtime, the old state and the state about
		/// to be entered, which is null when called from Stop.
		/// </summary>
		public event Action<IStateMachineRuntime, IState, IState> OnStateExit;

		private readonly IStateMachineController controller;
		/// <summary>
		/// Refilled on each Update with Clear and AddRange instead of being built anew.
		/// </summary>
		private readonly List<Graphs.ITransition> anyStateTransitions = new List<Graphs.ITransition>();
		private IState state;
		/// <summary>
		/// Seconds since the current state was entered: SetState sets it to 0, and Update adds
		/// Time.deltaTime only while running, not paused and holding a state.
		/// </summary>
		private float stateTime;
		private bool running;
		private bool paused;

		public StateMachineRuntime(IStateMachineController controller)
		{
			// The runtime works on the object returned by Instantiate; parameter overrides are
			// written to it and Dispose destroys it.
			this.controller = (IStateMachineController)controller.Instantiate();
			this.controller.Runtime = this;
		}

		public IStateMachine StateMachine { get { return controller.StateMachine; } }

		public IState State { get { return state; } }

		public IStateMachineController Controller { get { return controller; } }

		public bool IsRunning { get { return running; } }

		public bool IsPaused { get { return paused; } }

		/// <summary>
		/// With no current state the info keeps its defaults: both hashes 0 and time 0.
		/// </summary>
		public StateRuntimeInfo GetCurrentStateRuntimeInfo()
		{
			StateRuntimeInfo info = new StateRuntimeInfo();
			if (state != null)
			{
				info.nameHash = Animator.StringToHash(state.UniqueName);
				// The state must implement ITaggedObject, or this cast throws
				// InvalidCastException.
				info.tagHash = Animator.StringToHash(((ITaggedObject)state).Tag);
				info.time = stateTime;
			}
			return info;
		}

		/// <summary>
		/// Transitions are taken within one update, so none is ever in progress.
		/// </summary>
		public TransitionRuntimeInfo GetCurrentTransitionRuntimeInfo()
		{
			return new TransitionRuntimeInfo();
		}

		/// <summary>
		/// A null initialState falls back to the first valid node; if that node is not an IState,
		/// the cast gives null, and the runtime runs with no state, so Update does nothing until
		/// Play or Start sets one.
		/// </summary>
		public void Start(IState initialState = null)
		{
			running = true;
			paused = false;
			SetState(initialState ?? StateMachine.GetFirstValidNode() as IState);
		}

		/// <summary>
		/// Unlike Start, this leaves the paused flag as it is, so a paused runtime enters the state
		/// but does not update it. An unknown name only logs a warning and changes nothing.
		/// </summary>
		public void Play(string stateName)
		{
			IState target = StateMachine.FindStateByName(stateName);
			if (target == null)
			{
				Debug.LogWarning("State '" + stateName + "' does not exist in " + controller.Name);
				return;
			}
			running = true;
			SetState(target);
		}

		/// <summary>
		/// Any-state transitions are checked first and win over the state's own. When one is taken,
		/// the new state is entered but gets no OnUpdate until the next frame. Example: stateTime
		/// 0.5 with deltaTime 0.02 becomes 0.52, then drops to 0 if a transition fires.
		/// </summary>
		public void Update()
		{
			if (!running || paused || state == null)
			{
				return;
			}
			stateTime += Time.deltaTime;
			anyStateTransitions.Clear();
			anyStateTransitions.AddRange(StateMachine.AnyStateTransitionsRecursive);
			INode next = GraphUtilities.ValidateTransitions(anyStateTransitions);
			if (next == null)
			{
				next = state.GetNextNode();
			}
			if (next != null)
			{
				// A next node that is not an IState casts to null, which exits the current state
				// and leaves none.
				SetState(next as IState);
			}
			else
			{
				state.OnUpdate();
			}
		}

		/// <summary>
		/// This and the callbacks below pass the call straight to the state under the same guard as
		/// Update. They never check transitions or advance stateTime.
		/// </summary>
		public void FixedUpdate()
		{
			if (running && !paused && state != null)
			{
				state.OnFixedUpdate();
			}
		}

		public void LateUpdate()
		{
			if (running && !paused && state != null)
			{
				state.OnLateUpdate();
			}
		}

		public void OnAnimatorIK(int layer)
		{
			if (running && !paused && state != null)
			{
				state.OnAnimatorIK(layer);
			}
		}

		public void OnAnimatorMove()
		{
			if (running && !paused && state != null)
			{
				state.OnAnimatorMove();
			}
		}

		/// <summary>
		/// While paused, stateTime stops and no state callbacks run. Continue resumes in the same
		/// state, but it does not set running.
		/// </summary>
		public void Pause()
		{
			paused = true;
		}

		public void Continue()
		{
			paused = false;
		}

		/// <summary>
		/// The state is exited before running is cleared, so OnStateExit handlers still see
		/// IsRunning as true.
		/// </summary>
		public void Stop()
		{
			SetState(null);
			running = false;
			paused = false;
		}

		/// <summary>
		/// Overrides that are disabled or name a parameter the clone lacks are skipped. A later
		/// override for the same name overwrites an earlier one. Object and GameObject both write
		/// ObjectValue, and any other parameter type is left untouched.
		/// </summary>
		public void ApplyParameterOverrides(IList<ParameterOverride> parameterOverrides)
		{
			for (int i = 0; i < parameterOverrides.Count; i++)
			{
				ParameterOverride parameterOverride = parameterOverrides[i];
				IStateMachineParameter parameter = controller.GetParameter(parameterOverride.ParameterName);
				if (!parameterOverride.Enabled || parameter == null)
				{
					continue;
				}
				switch (parameter.Type)
				{
					case ParameterType.Float: parameter.FloatValue = parameterOverride.FloatValue; break;
					case ParameterType.Int: parameter.IntValue = parameterOverride.IntValue; break;
					case ParameterType.Bool: parameter.BoolValue = parameterOverride.BoolValue; break;
					case ParameterType.String: parameter.StringValue = parameterOverride.StringValue; break;
					case ParameterType.Vector2: parameter.Vector2Value = parameterOverride.Vector2Value; break;
					case ParameterType.Vector3: parameter.Vector3Value = parameterOverride.Vector3Value; break;
					case ParameterType.Quaternion: parameter.QuaternionValue = parameterOverride.QuaternionValue; break;
					case ParameterType.Color: parameter.ColorValue = parameterOverride.ColorValue; break;
					case ParameterType.Object:
					case ParameterType.GameObject: parameter.ObjectValue = parameterOverride.ObjectReferenceValue; break;
				}
			}
		}

		/// <summary>
		/// Order: old OnExit, exit event, assign, reset time, new OnEnter, enter event. Passing the
		/// current state exits and re-enters it; passing null only exits.
		/// </summary>
		public void SetState(IState newState)
		{
			IState previous = state;
			if (previous != null)
			{
				previous.OnExit();
				if (OnStateExit != null)
				{
					OnStateExit(this, previous, newState);
				}
			}
			state = newState;
			stateTime = 0f;
			if (newState != null)
			{
				newState.OnEnter();
				if (OnStateEnter != null)
				{
					OnStateEnter(this, previous, newState);
				}
			}
		}

		public void Dispose()
		{
			// No OnExit runs here, so call Stop first if the state needs it. The clone must be a
			// UnityEngine.Object, or the cast throws.
			UnityEngine.Object.Destroy((UnityEngine.Object)controller);
		}
	}
}
