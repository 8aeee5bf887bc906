using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Animates from SerializedAction FSM's internal value through a variety of different curves using a specific duration.
    /// </summary>
	[AddComponentMenu("GoKit/GoKit: Tween Vector3")]
	public sealed class TweenVector3 : AbstractGoKitAction
	{
		[SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector3Parameter result;
		[SerializeField] private Vector3Parameter endValue = UnityEngine.Vector3.zero;
		

        /// <summary>
        /// Sets the Value property on the FSM when the animated value changes.
        /// </summary>
        public UnityEngine.Vector3 Value
		{
			get { return result.Value; }
			set { this.result.Value = value; }
		}

		protected override GoTween CreateTween()
		{
			var tween = new GoTween( this, Duration, CreateTweenConfig(), null );

			tween.addTweenProperty( new Vector3TweenProperty( "Value", endValue, false ) );
			
			return tween;
		}
	}
}
