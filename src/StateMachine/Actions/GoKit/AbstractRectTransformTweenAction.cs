using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Base for tweens aimed at a chosen object's RectTransform. The component is looked up once
    /// and cached; when the object or component is missing, it returns null and looks again on the
    /// next read.
    /// </summary>
    public abstract class AbstractRectTransformTweenAction : AbstractGoKitAction
	{
		[SerializeField]
		private GameObjectParameter gameObject;

		
		
		private RectTransform cachedTransform;

		protected  RectTransform RectTransform
		{
			get
			{
				if (!cachedTransform)
				{
					cachedTransform = gameObject.Value ? gameObject.Value.GetComponent<RectTransform>() : null;
				}
				return cachedTransform;
			}
		}
	}
}
