using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Base for tweens that animate the Transform of a required object parameter. The Transform is
    /// cached after the first successful read; while the object is missing, the property returns
    /// null and retries on later reads.
    /// </summary>
    public abstract class AbstractTransformTweenAction : AbstractGoKitAction
	{
		[SerializeField, Parameter(Optional = ParameterAttribute.OptionalType.Required)]
		private GameObjectParameter gameObject;

		
		
		private UnityEngine.Transform cachedTransform;

		protected UnityEngine.Transform Transform
		{
			get
			{
				if (!cachedTransform)
				{
					cachedTransform = gameObject.Value != null ? gameObject.Value.transform : null;
				}
				return cachedTransform;
			}
		}
	}
}
