/*
 * Button tween that drives a UGUI graphic's color with a ColorTweenProperty built from the
 * serialized color.
 */
using UnityEngine;
using UnityEngine.UI;
using elbeRo.UI;
using elbeRo.UI.ButtonTweens;

// ReSharper disable once CheckNamespace
namespace elbeRo.UI.UGUI.ButtonTweens
{
	[AddComponentMenu("elbeRo/UI/UGUI/UGUI: Tween Button Color")]
	public class TweenButtonColor : AbstractButtonTween
	{
		[SerializeField]
		private Image tweenTarget;

		[SerializeField]
		private Color color = Color.white;

        protected override AbstractTweenProperty CreateTweenProperty()
		{
			return new ColorTweenProperty("color", color, false);
		}

        protected override object GetTweenTarget()
		{
            // With no Image assigned, any Graphic on this GameObject is tweened, which is null if
            // there is none.
            return (tweenTarget == null) ? GetComponent<Graphic>() : tweenTarget;
		}
	}
}
