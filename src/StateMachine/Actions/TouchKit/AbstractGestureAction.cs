using UnityEngine;

namespace elbeRo.StateMachine.Actions.TouchKit
{
	/// <summary>
	/// A base class for gesture actions.
	/// </summary>
	public abstract class AbstractGestureAction : SerializedAction, IStateMachineAction
	{
		/// <summary>
		/// The gesture recognizer of this action instance.
		/// </summary>
		private TKAbstractGestureRecognizer gestureRecognizer;

		/// <summary>
		/// Creates a new instance of <see cref="TKAbstractGestureRecognizer"/> with the given parameters.
		/// </summary>
		protected abstract TKAbstractGestureRecognizer CreateGestureRecognizer();

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (gestureRecognizer == null)
			{
				gestureRecognizer = CreateGestureRecognizer();
			}
			global::TouchKit.addGestureRecognizer(gestureRecognizer);
		}

		/// <summary>
		/// Called when the state machine exits the given state, usually to go to another state node.
		/// </summary>
		public override void OnStateExit()
		{
			base.OnStateExit();
			if (gestureRecognizer != null)
			{
				global::TouchKit.removeGestureRecognizer(gestureRecognizer);
			}
		}
	}
}
