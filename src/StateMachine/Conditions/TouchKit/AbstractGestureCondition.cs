namespace elbeRo.StateMachine.Conditions.TouchKit
{
	public abstract class AbstractGestureCondition : SerializedCondition, IStateMachineCondition
	{
		#region Public ICondition implementation

		// The runtime updates the state before it validates the transitions, so a recognized gesture
		// stays valid until a validation has read it.
		public override bool Validate()
		{
			bool valid = isValid;
			SetValid(false);
			return valid;
		}

		public override void OnStateEntered()
		{
			base.OnStateEntered();
			
			SetValid(false);

			if (gestureRecognizer == null)
			{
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
