using UnityEngine;

namespace elbeRo.StateMachine.Actions.Transform
{
	/// <summary>
	/// Base class for all actions working on the GameObject's Transform.
	/// </summary>
	public abstract class AbstractTransformAction : GameObject.AbstractGameObjectAction
	{
		/// <summary>
		/// The cached reference to the game object's transform.
		/// </summary>
		private UnityEngine.Transform cachedTransform;
		
		/// <summary>
		/// Gets the transform component of the supplied <see cref="AbstractGameObjectAction.GameObject"/> parameter instance.
		/// </summary>
		/// <value>Transform</value>
		protected UnityEngine.Transform Transform
		{
			get
			{
				if (!cachedTransform && GameObject)
				{
					cachedTransform = GameObject.transform;
				}
				return cachedTransform;
			}
		}
	}
}
