/*
 * Button tween that drives a transform's scale with a ScaleTweenProperty built from the serialized
 * scale.
 */
using UnityEngine;
using elbeRo.UI;
using elbeRo.UI.ButtonTweens;

// ReSharper disable once CheckNamespace
namespace elbeRo.UI.UGUI.ButtonTweens
{
	[AddComponentMenu("elbeRo/UI/UGUI/UGUI: Tween Button Scale")]
	public class TweenButtonScale : AbstractButtonTween
	{
		[SerializeField]
		private Transform tweenTarget;

		[SerializeField]
		private Vector3 scale = new Vector3(0.98f, 0.98f, 0.98f);

        protected override AbstractTweenProperty CreateTweenProperty()
		{
			return new ScaleTweenProperty(scale, false);
		}

        protected override object GetTweenTarget()
		{
            // Falls back to this component's own cached transform when no target is assigned.
            return (tweenTarget == null) ? cachedTransform : tweenTarget;
		}
	}
}
