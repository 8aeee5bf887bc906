/*
 * Tests for helper extensions on canvases, RectTransforms, images, colours and localization. Each
 * test builds a small hierarchy in code and compares results with Near or exact equality.
 * Tolerance is needed only where a camera projection is involved. Colour checks work on byte
 * channels, where every result is clamped to the 0 to 255 range.
 */
using System.Collections.Generic;
using elbeRo.Extensions;
using elbeRo.Localization;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace elbeRo.Tests
{
	public class UIExtensionTests : EngineTest
	{
		static RectTransform Rect(string name, Transform parent = null)
		{
			RectTransform rect = new GameObject(name).AddComponent<RectTransform>();
			if (parent) rect.SetParent(parent);
			return rect;
		}

		static void Near(Vector3 expected, Vector3 actual)
		{
			// The loose 0.01 tolerance absorbs float error from camera projection.
			Assert.True((expected - actual).magnitude < 1e-2f, "expected " + expected + " but was " + actual);
		}

		[Fact]
		public void CanvasAndRectTransformPointsComeFromTheCameraAndTheScreen()
		{
			Camera camera = new GameObject("Camera").AddComponent<Camera>();
			camera.tag = "MainCamera";
			RectTransform root = Rect("Canvas");
			root.sizeDelta = new Vector2(1920, 1080);
			Canvas canvas = root.gameObject.AddComponent<Canvas>();
			RectTransform panel = Rect("Panel", root);
			panel.position = new Vector3(0, 0, 5);

			// Three quarters across the screen is 0.25 × 1920 = 480 right of the 1920 wide
			// canvas's centre.
			Near(new Vector3(480, 0), canvas.WorldToCanvas(camera.ViewportToWorldPoint(new Vector3(0.75f, 0.5f, 10))));
			Near(new Vector3(100, 200, 5), panel.ScreenPointToWorldPoint(new Vector2(100, 200)));
			// Half of 1920 and a quarter of 1080, placed at the panel's depth of 5.
			Near(new Vector3(960, 270, 5), panel.ViewportPointToWorldPoint(new Vector2(0.5f, 0.25f)));
		}

		[Fact]
		public void RectTransformsCopyListAndMeasureAndScrollRectsFindTheChildNearestTheirCentre()
		{
			ScrollRect scroll = Rect("Scroll").gameObject.AddComponent<ScrollRect>();
			// The scroll rect's own transform serves as content here.
			RectTransform content = (RectTransform)scroll.transform;
			content.sizeDelta = new Vector2(100, 50);
			RectTransform left = Rect("Left", content);
			RectTransform right = Rect("Right", content);
			RectTransform hidden = Rect("Hidden", content);
			left.sizeDelta = right.sizeDelta = new Vector2(40, 40);
			left.anchoredPosition = new Vector2(-30, 0);
			right.anchoredPosition = new Vector2(20, 5);
			hidden.gameObject.SetActive(false);
			new GameObject("Plain").transform.SetParent(content);

			// The rect is 40 by 40 centred at (20, 5), so its corner is at (0, −15).
			Assert.Equal(new Rect(0, -15, 40, 40), right.GetWorldRect());
			List<RectTransform> active = new List<RectTransform>();
			// The inactive child and the plain Transform child are both left out.
			content.GetActivateChilds(active);
			Assert.Equal(new[] { left, right }, active);
			// Right's centre at (20, 5) is nearer the centre than left's at (−30, 0).
			Assert.Same(right, scroll.GetClosestTransform(active));

			hidden.ApplyFrom(right);
			Assert.Equal(right.anchoredPosition, hidden.anchoredPosition);
			Assert.Equal(right.sizeDelta, hidden.sizeDelta);
		}

		[Fact]
		public void ImagesTakeEvenSpriteAndTextureSizesOrKeepTheirHeightAtTheRatio()
		{
			Image image = Rect("Image").gameObject.AddComponent<Image>();
			image.rectTransform.sizeDelta = new Vector2(7, 9);
			// Without a sprite, the size stays as it was.
			image.MakePixelPerfect(true);
			Assert.Equal(new Vector2(7, 9), image.rectTransform.sizeDelta);
			Sprite sprite = Sprite.Create(new Texture2D(256, 256), new Rect(0, 0, 101, 50), Vector2.zero);
			image.ApplySprite(sprite);
			// The odd width 101 is rounded up to even, giving 102.
			Assert.Equal(new Vector2(102, 50), image.rectTransform.sizeDelta);
			image.rectTransform.sizeDelta = new Vector2(7, 40);
			image.ApplySprite(sprite, false, true);
			// Keeping height 40 at ratio 101/50 gives 80.8, which becomes 81.
			Assert.Equal(new Vector2(81, 40), image.rectTransform.sizeDelta);
			image.MakePixelPerfect();
			// With no argument, the size is the exact sprite size.
			Assert.Equal(new Vector2(101, 50), image.rectTransform.sizeDelta);

			RawImage raw = Rect("Raw").gameObject.AddComponent<RawImage>();
			raw.ApplyTexture(new Texture2D(33, 20));
			Assert.Equal(new Vector2(34, 20), raw.rectTransform.sizeDelta);
			raw.rectTransform.sizeDelta = new Vector2(1, 10);
			raw.ApplyTexture(new Texture2D(33, 20), false, true);
			// Height 10 at ratio 33/20 gives 16.5, which becomes 17.
			Assert.Equal(new Vector2(17, 10), raw.rectTransform.sizeDelta);
			raw.MakePixelPerfect();
			Assert.Equal(new Vector2(33, 20), raw.rectTransform.sizeDelta);
		}

		[Fact]
		public void ColourArithmeticClampsAndSubtractKeepsAlphaUnlessAsked()
		{
			Color32 light = new Color32(200, 100, 0, 255), half = new Color32(100, 200, 50, 128);
			// Each channel is summed and clamped: 300 becomes 255, and alpha 255 + 128 also clamps
			// to 255.
			Assert.Equal(new Color32(255, 255, 50, 255), light.Add(half));
			// Negative results clamp to 0, and alpha stays 255 unless asked; asked, it is 255 −
			// 128 = 127.
			Assert.Equal(new Color32(100, 0, 0, 255), light.Subtract(half));
			Assert.Equal(new Color32(100, 0, 0, 127), light.Subtract(half, true));
			// Halfway values: (200 + 100)/2 = 150, and alpha 191.5 gives 192.
			Assert.Equal(new Color32(150, 150, 25, 192), light.Blend(half, 0.5f));
			// Channels multiply as fractions of 255: 200 × 100 / 255 ≈ 78.4, giving 78.
			Assert.Equal(new Color32(78, 78, 0, 128), light.Multiply(half));
			Assert.Equal(new Color(0.25f, 0, 0, 0.5f), new Color(0.5f, 1, 0, 1).Multiply(new Color(0.5f, 0, 1, 0.5f)));
		}

#pragma warning disable CS0618
		[Fact]
		public void LocalizationSelectorShowsTheTextForItsKey()
		{
			LocalizationSelector selector = AssetBuilder.Set(new LocalizationSelector(), "locaID", "menu.play");
			Assert.Equal("Play", selector.LocalizedString);
			Assert.Equal("Score: 12", Localizer.Get("hud.score", 12));
			// An unknown key comes back as the key itself.
			Assert.Equal("missing.key", AssetBuilder.Set(new LocalizationSelector(), "locaID", "missing.key").LocalizedString);
		}
#pragma warning restore CS0618
	}
}
