/*
 * Animates a referenced colour parameter toward an end colour by tweening this action's own Value
 * property. GoKit finds that property by name, and each step writes through it into the result
 * parameter, where other actions can read it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Color")]
	public sealed class TweenColor : AbstractGoKitAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private ColorParameter result;

		[SerializeField]
		private ColorParameter endValue = Color.white;



		/// <summary>
		/// Renaming this property breaks the tween, which looks it up by the string "Value".
		/// </summary>
		public Color Value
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
			tween.addTweenProperty(new ColorTweenProperty("Value", endValue));

			return tween;
		}
	}
}
