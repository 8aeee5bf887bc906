/*
 * Animates a referenced quaternion parameter toward an end rotation, which defaults to identity,
 * by tweening this action's own Value property. GoKit finds that property by name, and each step
 * writes through it into the result parameter, where other actions read it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Quaternion")]
	public sealed class TweenQuaternion : AbstractGoKitAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter result;

		[SerializeField]
		private QuaternionParameter endValue = UnityEngine.Quaternion.identity;



		/// <summary>
		/// The tween locates this property by the string "Value", so renaming it breaks the
		/// animation.
		/// </summary>
		public UnityEngine.Quaternion Value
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
			tween.addTweenProperty(new QuaternionTweenProperty("Value",endValue));

			return tween;
		}
	}
}
