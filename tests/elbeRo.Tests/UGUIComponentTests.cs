/*
 * Tests for several UGUI components, covering font following, padded content fitting, invisible
 * graphics under soft masks, canvas anchoring, particle sorting and drop handling. Each test
 * builds its GameObjects in code and sets serialized fields by name through AssetBuilder.Set.
 * Objects are often kept inactive while they are configured, so components read their fields only
 * once they are enabled. Results are checked either right after a direct call or after
 * PlayerLoop.Step has run a frame.
 */
using elbeRo.UI;
using elbeRo.UI.UGUI;
using elbeRo.UI.UGUI.Components;
using elbeRo.UI.UGUI.LayoutGroups;
using Start;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace elbeRo.Tests
{
	public class UGUIComponentTests : EngineTest
	{
		static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
		{
			T component = gameObject.AddComponent<T>();
			// Fields come as name, value pairs; an odd count makes fields[i + 1] throw.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(component, (string)fields[i], fields[i + 1]);
			return component;
		}

		static RectTransform Rect(string name, Transform parent = null)
		{
			RectTransform rect = new GameObject(name).AddComponent<RectTransform>();
			// Unity's implicit bool is false for a null or destroyed parent, so the rect then
			// stays at the scene root.
			if (parent) rect.SetParent(parent);
			return rect;
		}

		/// <summary>The Graphic's part: it asks for its mesh when it rebuilds.</summary>
		sealed class DrawnInvisibleGraphics : InvisibleGraphics
		{
			public VertexHelper Draw()
			{
				VertexHelper vh = new VertexHelper();
				// The seeded quad means a zero vertex count afterwards shows OnPopulateMesh
				// cleared the helper instead of leaving it untouched.
				vh.AddUIVertexQuad(new UIVertex[4]);
				OnPopulateMesh(vh);
				return vh;
			}
		}

		[Fact]
		public void AdvancedTextFollowsItsReferenceFontWhileEnabled()
		{
			Font regular = new Font { name = "Regular" };
			Font bold = new Font { name = "Bold" };
			ReferenceFont reference = ScriptableObject.CreateInstance<ReferenceFont>();
			reference.Font = regular;
			GameObject label = new GameObject("Label");
			// Inactive, so referenceFont is already set when AdvancedText is enabled by
			// activation.
			label.SetActive(false);
			AdvancedText text = Add<AdvancedText>(label, "referenceFont", reference);
			label.SetActive(true);
			Assert.Same(regular, text.font);

			reference.Font = bold;
			Assert.Same(bold, text.font);
			// While disabled, the text ignores changes to its reference font and keeps Bold.
			text.enabled = false;
			reference.Font = regular;
			Assert.Same(bold, text.font);

			ReferenceFont other = ScriptableObject.CreateInstance<ReferenceFont>();
			other.Font = regular;
			text.enabled = true;
			// Once the reference is swapped, changes to the old ReferenceFont no longer reach the
			// text.
			text.ReferenceFont = other;
			Assert.Same(regular, text.font);
			reference.Font = bold;
			Assert.Same(regular, text.font);
		}

		[Fact]
		public void ContentSizeFitterAddsPaddingToTheLayoutSizesAndParentLayoutElementTakesTheTargetsSize()
		{
			RectTransform screen = Rect("Screen");
			screen.sizeDelta = new Vector2(300, 200);
			RectTransform panel = Rect("Panel");
			Add<ParentLayoutElement>(panel.gameObject, "screenHeight", true, "target", screen).preferredWidth = 100;
			Add<LayoutElement>(panel.gameObject).minHeight = 20;
			AdvancedContentSizeFitter fitter = Add<AdvancedContentSizeFitter>(panel.gameObject, "padding", new RectOffset { left = 5, right = 5, top = 3, bottom = 2 });
			fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
			fitter.verticalFit = ContentSizeFitter.FitMode.MinSize;

			fitter.SetLayoutHorizontal();
			fitter.SetLayoutVertical();
			// Width is preferred 100 plus left 5 and right 5, giving 110. Height is min 20 plus
			// top 3 and bottom 2, giving 25.
			Assert.Equal(new Vector2(110, 25), panel.sizeDelta);
			fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
			fitter.SetLayoutVertical();
			// With screenHeight set, the preferred height comes from the target screen's 200, plus
			// 5 padding.
			Assert.Equal(205f, panel.sizeDelta.y);
			fitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
			fitter.SetLayoutHorizontal();
			// Unconstrained leaves the width at the 110 set earlier.
			Assert.Equal(110f, panel.sizeDelta.x);
		}

		[Fact]
		public void InvisibleGraphicsDrawNothingAndSoftMaskClipsItsGraphicsToItsRect()
		{
			RectTransform area = Rect("Area");
			area.sizeDelta = new Vector2(200, 100);
			Assert.Equal(0, area.gameObject.AddComponent<DrawnInvisibleGraphics>().Draw().currentVertCount);

			Image image = Rect("Image", area).gameObject.AddComponent<Image>();
			Add<SoftMask>(area.gameObject, "cutOff", 0.5f);
			// A second mask clips its own graphics by its own rect.
			RectTransform other = Rect("Other");
			other.sizeDelta = new Vector2(100, 100);
			Image otherImage = Rect("Image", other).gameObject.AddComponent<Image>();
			Add<SoftMask>(other.gameObject, "cutOff", 0.2f);
			// A frame must run before the masks put their material on the graphics.
			PlayerLoop.Step();
			Assert.Equal("UI/SoftMask", image.material.shader.name);
			// The invisible graphic on the mask object shares the masked image's material.
			Assert.Same(image.material, area.GetComponent<DrawnInvisibleGraphics>().material);
			// The last two components equal one over the rect's width and height: 1/200 = 0.005
			// and 1/100 = 0.01. The other mask's 100 by 100 rect therefore gives 0.01 for both.
			Assert.Equal(new Vector4(0.5f, 0.5f, 0.005f, 0.01f), image.material.GetVector("_SoftAlphaClipRange"));
			Assert.Equal(0.5f, image.material.GetFloat("_SoftAlphaCutOff"));
			Assert.Equal(new Vector4(0.5f, 0.5f, 0.01f, 0.01f), otherImage.material.GetVector("_SoftAlphaClipRange"));
		}

		[Fact]
		public void CanvasBoundsFollowTheSafeAreaAndDropsReparentAndParticlesSortAboveTheirCanvas()
		{
			RectTransform root = Rect("Root");
			// Inactive until all components exist, so they set up together on activation.
			root.gameObject.SetActive(false);
			Canvas canvas = root.gameObject.AddComponent<Canvas>();
			canvas.sortingLayerName = "UI";
			canvas.sortingOrder = 5;
			root.gameObject.AddComponent<FixCanvasBoundsForIOS>();
			RectTransform effect = Rect("Effect", root);
			Renderer own = effect.gameObject.AddComponent<Renderer>();
			Renderer inner = Rect("Sparks", effect).gameObject.AddComponent<Renderer>();
			UIParticleSystem particles = Add<UIParticleSystem>(effect.gameObject, "offset", 2);
			root.gameObject.SetActive(true);
			Assert.Equal(Vector2.zero, root.anchorMin);
			Assert.Equal(Vector2.one, root.anchorMax);
			Assert.Equal(new[] { "UI", "UI" }, new[] { own.sortingLayerName, inner.sortingLayerName });
			// Both renderers get the canvas layer and canvas order 5 plus offset 2, which is 7.
			Assert.Equal(new[] { 7, 7 }, new[] { own.sortingOrder, inner.sortingOrder });

			canvas.sortingOrder = 10;
			AssetBuilder.Set(particles, "includeChildren", false);
			particles.UpdateSortingOrder();
			// With includeChildren off, only the particle object's own renderer updates, to 10 + 2
			// = 12. The child keeps 7.
			Assert.Equal(new[] { 12, 7 }, new[] { own.sortingOrder, inner.sortingOrder });

			GameObject item = new GameObject("Item");
			IDropHandler slot = Rect("Slot", root).gameObject.AddComponent<DragDropContainer>();
			// Dropping reparents the dragged object under the slot that received the drop.
			slot.OnDrop(new PointerEventData(null) { pointerDrag = item });
			Assert.Same(((Component)slot).transform, item.transform.parent);
		}
	}
}
