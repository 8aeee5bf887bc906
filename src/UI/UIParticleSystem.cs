/*
 * Places renderers into the sorting layer of the nearest parent Canvas, one order above it by
 * default, so they draw with the UI. It runs on Awake and again whenever the parent changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using elbeRo.Attributes;

namespace elbeRo.UI
{
	[AddComponentMenu("elbeRo/UI/UI: ParticleSystem"), ExecuteInEditMode]
	public class UIParticleSystem : elbeRo.General.CachedMonoBehaviour
	{
		[SerializeField, Spinner(1f), HideInInspector]
		private int depth;

		[SerializeField, HideInInspector]
		private bool includeChildren = true;

		[SerializeField, Spinner(1f), HideInInspector]
		private int offset = 1;

		/// <summary>
		/// Shared scratch buffer for all instances; emptied after each update so it holds no
		/// renderer references.
		/// </summary>
		private static List<Renderer> renderers = new List<Renderer>();

		protected override void Awake()
		{
			base.Awake();
			UpdateSortingOrder();
		}
		
		private void OnTransformParentChanged()
		{
			this.UpdateSortingOrder();
		}

		public void UpdateSortingOrder()
		{
			var canvas = this.GetComponentInParent<Canvas>();
			
			if (canvas)
			{
				if (this.includeChildren)
				{
					this.GetComponentsInChildren(true, renderers);
				}
				else
				{
					renderers.Clear();
					
					var r = this.GetComponent<Renderer>();
					
					if (r)
					{
						renderers.Add(r);
					}
				}
				for (var i = 0; i < renderers.Count; i++)
				{
					renderers[i].sortingLayerName = canvas.sortingLayerName;
					// E.g. canvas order 5 with offset 1 gives 6.
					renderers[i].sortingOrder = (canvas.sortingOrder) + offset;
				}
			}

			renderers.Clear();
		}
	}
}
