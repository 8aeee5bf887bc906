/*
 * Turns a TouchKit gesture into a latched condition. On state entry the flag is cleared and the
 * subclass's recognizer, created once and then reused, is registered with TouchKit. A subclass
 * handler calls SetValid(true) when the gesture fires, and Validate reports the flag.
 * OnStateUpdated clears the flag again, and exit unregisters the recognizer.
 */
namespace elbeRo.StateMachine.Conditions.TouchKit
{
	public abstract class AbstractGestureCondition : SerializedCondition, IStateMachineCondition
	{
		#region Public ICondition implementation

		public override bool Validate()
		{
			return isValid;
		}

		public override void OnStateEntered()
		{
			base.OnStateEntered();
			
			SetValid(false);

			if (gestureRecognizer == null)
			{
				// Created once and reused, so settings read at creation stay in force for this
				// object's lifetime.
				gestureRecognizer = CreateGestureRecognizer();
			}

			global::TouchKit.addGestureRecognizer(gestureRecognizer);
		}

		public override void OnStateExit()
		{
			if (gestureRecognizer != null)
			{
				global::TouchKit.removeGestureRecognizer(gestureRecognizer);
			}

			base.OnStateExit();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			SetValid(false);
		}

		#endregion

		#region Protected abstract methods

		protected abstract TKAbstractGestureRecognizer CreateGestureRecognizer();

		#endregion

		#region Protected methods

		protected void SetValid(bool valid)
		{
			isValid = valid;
		}

		#endregion

		#region Private properties
		
		private bool isValid;
		
		private TKAbstractGestureRecognizer gestureRecognizer;
		
		#endregion
		
	}
}
