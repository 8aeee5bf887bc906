/*
 * Animates a referenced int parameter toward an end value, which defaults to 1, by tweening this
 * action's own Value property. GoKit locates that property by name, and each step writes through
 * it into the result parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Int")]
	public sealed class TweenIntProperty : AbstractGoKitAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private IntParameter result;

		[SerializeField]
		private IntParameter endValue = 1;



		/// <summary>
		/// Must keep the name "Value", which is the string the tween property uses to find it.
		/// </summary>
		public int Value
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
			tween.addTweenProperty(new IntTweenProperty("Value", endValue));

			return tween;
		}
	}
}
