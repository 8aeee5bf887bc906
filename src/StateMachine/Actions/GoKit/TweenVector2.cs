using System;
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Animates from SerializedAction FSM's internal value through a variety of different curves using a specific duration.
    /// </summary>
	[AddComponentMenu("GoKit/GoKit: Tween Vector2")]
	public sealed class TweenVector2 : AbstractGoKitAction
	{
		[SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector2Parameter result;
		[SerializeField] private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		
		/// <summary>
		/// Sets the Value property on the FSM when the animated value changes.
		/// </summary>
		public UnityEngine.Vector2 Value
		{
			get { return result.Value; }
			set { this.result.Value = value; }
		}

		protected override GoTween CreateTween()
		{
			var tween = new GoTween( this, Duration, CreateTweenConfig(), null );

			tween.addTweenProperty( new Vector2TweenProperty( "Value", endValue, false ) );
			
			return tween;
		}
	}
}
