/*
 * Puts every child Graphic, inactive ones included, on one shared soft-mask material and passes it
 * the clip area, alpha mask and cut-off. These values are read only when Start runs, which the
 * context menu can also trigger.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI
{
	[AddComponentMenu("elbeRo/UI/UGUI/UGUI: Soft Mask"), ExecuteInEditMode]
	public class SoftMask : elbeRo.General.CachedMonoBehaviour
	{
		[SerializeField]
		private RectTransform clipArea;
		[SerializeField]
		private Texture alphaMask;
		[SerializeField, Range(0f, 1f)]
		private float cutOff;
		
		private Graphic[] graphics;
		private Vector4 clipVector;
		private Rect clipRect;

		private Material softMaskMaterial;

		[ContextMenu("UpdateManually")]
		void Start()
		{
			if (this.clipArea == null)
			{
				this.clipArea = this.cachedRectTransform;
			}
			
			if (this.softMaskMaterial == null)
				this.softMaskMaterial = new Material(Shader.Find("UI/SoftMask"));
			this.graphics = GetComponentsInChildren<Graphic>(true);
			
			for (var i = 0; i < this.graphics.Length; i++)
			{
				this.graphics[i].material = softMaskMaterial;
			}
			
			this.clipRect = this.clipArea.rect;
			
			// Maps local x,y into 0..1 across the rect: u = (x - rect.x) / width; e.g. rect.x -50
			// and width 100 give offset 0.5 and scale 0.01.
			this.clipVector.Set(-this.clipRect.x / this.clipRect.width, -this.clipRect.y / this.clipRect.height, 1 / this.clipRect.width, 1 / this.clipRect.height);

			this.softMaskMaterial.SetFloat("_SoftAlphaCutOff", this.cutOff);
			this.softMaskMaterial.SetVector("_SoftAlphaClipRange", this.clipVector);
			this.softMaskMaterial.SetTexture("_SoftAlphaMask", this.alphaMask);
		}

		void Update()
		{
		}
	}
}
