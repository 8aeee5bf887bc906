using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.TouchKit
{
	/// <summary>
	/// Gets input from a <see cref="TKPanRecognizer"/>.
	/// </summary>
	[AddComponentMenu("TouchKit/TouchKit: Get Pan Gesture")]
	public sealed class GetPanGesture : AbstractGestureAction
	{
		#region Fields
		
		/// <summary>
		/// The result of translation changes.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private Vector2Parameter deltaTranslation;
		#endregion

		#region Methods

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			deltaTranslation.Value = UnityEngine.Vector2.zero;
			base.OnStateEnter();
		}

		/// <summary>
		/// Creates a new instance of <see cref="TKPanRecognizer"/> with the given parameters.
		/// </summary>
		protected override TKAbstractGestureRecognizer CreateGestureRecognizer()
		{
			var recognizer = new TKPanRecognizer();
			recognizer.gestureRecognizedEvent += HandlePanGestureRecognized;
			recognizer.gestureCompleteEvent += HandlePanGestureCompleted;
			return recognizer;
		}

		/// <summary>
		/// Called when a user input ended.
		/// </summary>
		private void HandlePanGestureCompleted(TKPanRecognizer gesture)
		{
			deltaTranslation.Value = UnityEngine.Vector2.zero;
		}

		/// <summary>
		/// Called for every user input.
		/// </summary>
		private void HandlePanGestureRecognized(TKPanRecognizer gesture)
		{
			deltaTranslation.Value = gesture.deltaTranslation;
		}
		#endregion
	}
}
