/*
 * The contracts of the GameObject state machine: its actions, conditions and transitions, the
 * state machine graph, the controller asset and the runtime bound to a GameObject.
 */
using UnityEngine;

namespace elbeRo.GameObjectStateMachine
{
	public interface IAction : elbeRo.StateMachine.IAction
	{
	}

	public interface ICondition : elbeRo.StateMachine.Conditions.ICondition
	{
	}

	public interface ITransition : elbeRo.StateMachine.ITransition
	{
	}

	public interface IGameObjectStateMachine : elbeRo.StateMachine.IStateMachine
	{
	}

	public interface IGameObjectController : elbeRo.StateMachine.IStateMachineController
	{
		IGameObjectStateMachine GameObjectStateMachine { get; set; }
	}

	public interface IGameObjectRuntime : elbeRo.StateMachine.IStateMachineRuntime
	{
		GameObject GameObject { get; }
	}
}
