/*
 * Base class for the 2D physics actions: it finds the Rigidbody2D on the action's GameObject and
 * caches it.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	public abstract class AbstractRigidbody2DAction : GameObject.AbstractGameObjectAction
	{
		/// <summary>
		/// Looked up lazily on first use.
		/// </summary>
		private UnityEngine.Rigidbody2D cachedRigidbody2D;

		protected UnityEngine.Rigidbody2D Rigidbody2D
		{
			get
			{
				// Unity's object truth test is false for null and for a destroyed component, so a
				// destroyed cache entry is looked up again; the GameObject check keeps
				// GetComponent from running when there is no target.
				if (!cachedRigidbody2D && GameObject)
				{
					cachedRigidbody2D = GameObject.GetComponent<UnityEngine.Rigidbody2D>();
				}

				return cachedRigidbody2D;
			}
		}
	}
}
