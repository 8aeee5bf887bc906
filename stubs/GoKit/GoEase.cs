// Part of the small working replacement for the GoKit tween plug-in: the easing curves.
using System;

internal static class GoEase
{
	/// <summary>
	/// Maps the normalized time (0..1) on the curve: 0 at the start and 1 at the end for every
	/// curve; Back and Elastic overshoot in between.
	/// </summary>
	internal static float evaluate( GoEaseType easeType, float t )
	{
		if( easeType == GoEaseType.Linear )
			return t;

		int family = ( (int)easeType - 1 ) / 3;
		switch( ( (int)easeType - 1 ) % 3 )
		{
			case 0:
				return easeIn( family, t );
			case 1:
				return 1f - easeIn( family, 1f - t );
			default:
				return t < 0.5f ? easeIn( family, 2f * t ) / 2f : 1f - easeIn( family, 2f - 2f * t ) / 2f;
		}
	}


	// the in-curve of a family, in the order of GoEaseType: Sine, Quad, Cubic, Quart, Quint, Expo, Circ, Back, Elastic, Bounce
	private static float easeIn( int family, float t )
	{
		switch( family )
		{
			case 0:
				return 1f - (float)Math.Cos( t * Math.PI / 2 );
			case 1:
			case 2:
			case 3:
			case 4:
				return (float)Math.Pow( t, family + 1 );
			case 5:
				return t <= 0f ? 0f : (float)Math.Pow( 2, 10 * ( t - 1 ) );
			case 6:
				return 1f - (float)Math.Sqrt( 1 - t * t );
			case 7:
				return t * t * ( 2.70158f * t - 1.70158f );
			case 8:
				return t <= 0f || t >= 1f ? t : -(float)( Math.Pow( 2, 10 * ( t - 1 ) ) * Math.Sin( ( t - 1.075 ) * 2 * Math.PI / 0.3 ) );
			default:
				return 1f - bounceOut( 1f - t );
		}
	}


	private static float bounceOut( float t )
	{
		if( t < 1f / 2.75f )
			return 7.5625f * t * t;
		if( t < 2f / 2.75f )
			return 7.5625f * ( t -= 1.5f / 2.75f ) * t + 0.75f;
		if( t < 2.5f / 2.75f )
			return 7.5625f * ( t -= 2.25f / 2.75f ) * t + 0.9375f;
		return 7.5625f * ( t -= 2.625f / 2.75f ) * t + 0.984375f;
	}
}
