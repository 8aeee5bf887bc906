using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.TouchKit
{
	/// <summary>
	/// Gets input from a <see cref="TKPinchRecognizer"/>.
	/// </summary>
	[AddComponentMenu("TouchKit/TouchKit: Get Pinch Gesture")]
	public sealed class GetPinchGesture : AbstractGestureAction
	{

		#region Fields

		/// <summary>
		/// The result of scale changes.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private FloatParameter deltaScale;
		#endregion

		#region Methods

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			deltaScale.Value = 0f;
			base.OnStateEnter();
		}

		/// <summary>
		/// Creates a new instance of <see cref="TKPinchRecognizer"/> with the given parameters.
		/// </summary>
		protected override TKAbstractGestureRecognizer CreateGestureRecognizer()
		{
			var recognizer = new TKPinchRecognizer();
			recognizer.gestureRecognizedEvent += HandlePinchGestureRecognized;
			recognizer.gestureCompleteEvent += HandlePinchGestureCompleted;
			return recognizer;
		}

		/// <summary>
		/// Called when a user input ended.
		/// </summary>
		private void HandlePinchGestureCompleted(TKPinchRecognizer gesture)
		{
			deltaScale.Value = 0f;
		}

		/// <summary>
		/// Called for every user input.
		/// </summary>
		private void HandlePinchGestureRecognized(TKPinchRecognizer gesture)
		{
			deltaScale.Value = gesture.deltaScale;
		}
		#endregion
	}
}
