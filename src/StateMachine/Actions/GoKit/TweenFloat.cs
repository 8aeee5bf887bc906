/*
 * Animates a referenced float parameter toward an end value by tweening this action's own Value
 * property. GoKit finds that property by name, and every step writes through it into the result
 * parameter, so other actions see the changing number.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Float")]
	public sealed class TweenFloat : AbstractGoKitAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter result;

		[SerializeField]
		private FloatParameter endValue = 0f;

		

		/// <summary>
		/// The tween addresses this property by the string "Value"; renaming it breaks the
		/// animation.
		/// </summary>
		public float Value
		{
			get
			{
				return result.Value;
			}
			set
			{
				result.Value = value;
			}
		}


		protected override GoTween CreateTween()
		{
			var tween = new GoTween(this, Duration, CreateTweenConfig());
			tween.addTweenProperty(new FloatTweenProperty("Value", endValue));

			return tween;
		}
	}
}
