using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Animates between a starting and an ending rotation for a Transform. Either Transform's localRotation or rotation can be animated.
    /// </summary>
	[AddComponentMenu("GoKit/GoKit: Tween Rotation")]
	public sealed class TweenRotation : AbstractTransformTweenAction
	{
		[SerializeField] private bool isRelativ;
		[SerializeField] private bool useLocalRotation;
		[SerializeField] private QuaternionParameter endValue = UnityEngine.Quaternion.identity;
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween( Transform, Duration, CreateTweenConfig(), null );
			
			// we have to put both rotation and localRotation into euler angles due to the lack of an overloads for TweanProperty
			tween.addTweenProperty( new RotationTweenProperty( endValue.Value.eulerAngles, isRelativ, useLocalRotation ) );
			
			return tween;
		}
	}
}
