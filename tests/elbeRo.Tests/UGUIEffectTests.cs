/*
 * Tests for mesh effects that rewrite the vertices of a UGUI Text. Each test builds a fake glyph
 * mesh with Letters, hands it to an effect's ModifyMesh, and reads the result back. Stream reads
 * it as a triangle list with six vertices per quad, and Vert reads it by quad vertex with four per
 * letter. Effects share one label and are disabled in turn before the next is added, so a test can
 * reuse the same Text. Serialized options are changed through AssetBuilder.Set between runs.
 */
using System.Collections.Generic;
using elbeRo.UI.UGUI.Effects;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace elbeRo.Tests
{
	/// <summary>Each effect gets the mesh a Graphic has built, as the Graphic hands it over when it rebuilds.</summary>
	public class UGUIEffectTests : EngineTest
	{
		static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
		{
			T component = gameObject.AddComponent<T>();
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(component, (string)fields[i], fields[i + 1]);
			return component;
		}

		/// <summary>Letters 10 wide side by side from x = 0, each a quad: lower left, upper left, upper right, lower right.</summary>
		static VertexHelper Letters(int count, float height = 10f)
		{
			VertexHelper vh = new VertexHelper();
			for (int i = 0; i < count; i++)
			{
				UIVertex[] quad = new UIVertex[4];
				// For height 10 the uv0 covers 0 to 1 over the letter. A taller letter gets v
				// above 1.
				Vector2[] corners = { new Vector2(0, 0), new Vector2(0, height), new Vector2(10, height), new Vector2(10, 0) };
				for (int j = 0; j < 4; j++)
				{
					// Letter i covers x from 10i to 10i + 10, so its vertices are 4i to 4i + 3.
					quad[j].position = corners[j] + new Vector2(10 * i, 0);
					quad[j].uv0 = corners[j] / 10f;
					quad[j].color = Color.white;
				}
				vh.AddUIVertexQuad(quad);
			}
			return vh;
		}

		static List<UIVertex> Stream(VertexHelper vh)
		{
			List<UIVertex> stream = new List<UIVertex>();
			// VertexHelper triangulates each quad as vertices 0, 1, 2 and 2, 3, 0, so stream
			// entries 0 to 5 of a letter are lower left, upper left, upper right, upper right,
			// lower right, lower left.
			vh.GetUIVertexStream(stream);
			return stream;
		}

		static UIVertex Vert(VertexHelper vh, int i)
		{
			UIVertex v = new UIVertex();
			// Reads vertex i in quad order, not stream order.
			vh.PopulateUIVertex(ref v, i);
			return v;
		}

		static GameObject Label()
		{
			GameObject label = new GameObject("Label");
			label.AddComponent<RectTransform>();
			label.AddComponent<Text>();
			return label;
		}

		[Fact]
		public void ShadowAndOutlinesDrawOffsetCopiesBelowTheGraphic()
		{
			GameObject label = Label();
			Add<AdvancedShadow>(label).effectDistance = new Vector2(2, -3);
			VertexHelper vh = Letters(1);
			label.GetComponent<AdvancedShadow>().ModifyMesh(vh);
			List<UIVertex> shadow = Stream(vh);
			// Two quads of six: the shadow copy comes first, then the original.
			Assert.Equal(12, shadow.Count);
			Assert.Equal(new Vector3(2, -3, 0), shadow[0].position);
			// The shadow is black at alpha 128, shifted by the effect distance (2, −3).
			Assert.Equal(new Color32(0, 0, 0, 128), shadow[0].color);
			Assert.Equal(Vector3.zero, shadow[6].position);
			Assert.Equal(new Color32(255, 255, 255, 255), shadow[6].color);

			label.GetComponent<AdvancedShadow>().enabled = false;
			AdvancedOutline outline = Add<AdvancedOutline>(label);
			vh = Letters(1);
			outline.ModifyMesh(vh);
			// Five quads: four offset copies plus the original.
			Assert.Equal(6 * 5, vh.currentVertCount);
			// Entry 18 starts the fourth copy, shifted by a distance of 1 to (−1, 1).
			Assert.Equal(new Vector3(-1, 1, 0), Stream(vh)[18].position);
			AssetBuilder.Set(outline, "nicerOutline", true);
			AssetBuilder.Set(outline, "iterations", 2);
			vh = Letters(1);
			outline.ModifyMesh(vh);
			// With nicerOutline and two iterations, the mesh grows to 81 quads.
			Assert.Equal(6 * 9 * 9, vh.currentVertCount);

			// With best fit the distance grows with the font size used over the largest size less one.
			outline.enabled = false;
			Text text = label.GetComponent<Text>();
			text.resizeTextForBestFit = true;
			// The largest size less one is 10, so the expected 1.1 is 11 over 10.
			text.resizeTextMaxSize = 11;
			NicerOutline nicer = Add<NicerOutline>(label);
			vh = Letters(1);
			nicer.ModifyMesh(vh);
			List<UIVertex> stream = Stream(vh);
			// Nine quads: eight shifted copies, then the original last at the origin.
			Assert.Equal(6 * 9, stream.Count);
			Assert.Equal(1.1f, stream[0].position.x, 4);
			// Entry 42 starts the eighth copy, moved straight up by 1.1.
			Assert.Equal(new Vector3(0, 1.1f, 0), stream[6 * 7].position);
			Assert.Equal(Vector3.zero, stream[6 * 8].position);
		}

		[Fact]
		public void ColorEffectShadesTheVerticesByItsModeAndItsParentsColour()
		{
			GameObject panel = new GameObject("Panel");
			Add<ColorEffect>(panel, "color", new Color32(255, 0, 0, 255));
			GameObject label = Label();
			label.transform.SetParent(panel.transform);
			ColorEffect effect = Add<ColorEffect>(label, "color", new Color32(128, 128, 128, 255));
			VertexHelper vh = Letters(1);
			effect.ModifyMesh(vh);
			// The vertices start white, so the default mode leaves the effect's grey of 128 on
			// them.
			Assert.Equal(new Color32(128, 128, 128, 255), Vert(vh, 0).color);

			AssetBuilder.Set(effect, "mode", ColorEffect.Mode.Subtract);
			vh = Letters(1);
			effect.ModifyMesh(vh);
			// Subtract takes 128 from 255 in each channel, giving 127, and keeps alpha at 255.
			Assert.Equal(new Color32(127, 127, 127, 255), Vert(vh, 0).color);

			// Not ignoring the parent, the colour is the parent's shaded by this one; Overwrite puts that on the vertices.
			AssetBuilder.Set(effect, "ignoreParent", false);
			AssetBuilder.Set(effect, "mode", ColorEffect.Mode.Overwrite);
			vh = Letters(1);
			effect.ModifyMesh(vh);
			// The parent's red (255, 0, 0) shaded by grey 128 gives (128, 0, 0).
			Assert.Equal(new Color32(128, 0, 0, 255), effect.Color);
			Assert.Equal(new Color32(128, 0, 0, 255), Vert(vh, 0).color);
		}

		[Fact]
		public void GradientColoursByPositionOverAllLettersOrOverEachLetter()
		{
			GameObject label = Label();
			UnityEngine.Gradient colours = new UnityEngine.Gradient();
			colours.SetKeys(new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.blue, 1) },
				new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
			elbeRo.UI.UGUI.Effects.Gradient gradient = Add<elbeRo.UI.UGUI.Effects.Gradient>(label, "gradient", colours,
				"gradientMode", elbeRo.UI.UGUI.Effects.Gradient.GradientMode.Overwrite);
			// Purple is the colour half way between red and blue.
			Color32 red = Color.red, blue = Color.blue, purple = new Color(0.5f, 0, 0.5f);

			// A tall letter beside a short one: over all letters the short one's top is half way.
			VertexHelper vh = Letters(1, 20);
			vh.AddUIVertexQuad(new[] { Corner(10, 0), Corner(10, 10), Corner(20, 10), Corner(20, 0) });
			gradient.ModifyMesh(vh);
			List<UIVertex> stream = Stream(vh);
			// The span runs from y 0 to 20, with blue at the bottom and red at the top. The short
			// letter's top at y 10 is half way, so it is purple.
			Assert.Equal(new[] { blue, red, red, red, blue, blue, blue, purple, purple, purple, blue, blue }, stream.ConvertAll(v => v.color));

			AssetBuilder.Set(gradient, "global", false);
			vh = Letters(2);
			gradient.ModifyMesh(vh);
			stream = Stream(vh);
			// Per letter, each letter's own bottom and top get blue and red, so both letters end
			// up alike.
			Assert.Equal(new[] { blue, red, red, red, blue, blue, blue, red, red, red, blue, blue }, stream.ConvertAll(v => v.color));
			AssetBuilder.Set(gradient, "direction", elbeRo.UI.UGUI.Effects.Gradient.GradientDirection.Horizontal);
			vh = Letters(1);
			gradient.ModifyMesh(vh);
			// Horizontally, x 0 is red and x 10 is blue, taken in stream order 0, 0, 10, 10, 10,
			// 0.
			Assert.Equal(new[] { red, red, blue, blue, blue, red }, Stream(vh).ConvertAll(v => v.color));
		}

		static UIVertex Corner(float x, float y)
		{
			// Only position and colour are set; uv0 stays zero.
			return new UIVertex { position = new Vector3(x, y), color = Color.white };
		}

		[Fact]
		public void LetterEffectsMoveAndFlipEachLetter()
		{
			GameObject label = Label();
			((RectTransform)label.transform).sizeDelta = new Vector2(40, 10);
			((RectTransform)label.transform).pivot = Vector2.zero;
			CurvedText curved = Add<CurvedText>(label, "alignAlongCurve", false);
			VertexHelper vh = Letters(4);
			curved.ModifyMesh(vh);
			// Vertex 9 is the third letter's upper left corner at (20, 10), lifted by 5.
			Assert.Equal(new Vector3(20, 15, 0), Vert(vh, 9).position);
			AssetBuilder.Set(curved, "local", true);
			vh = Letters(4);
			curved.ModifyMesh(vh);
			// In local mode the same vertex ends 5 lower instead. Vertex 15, the last letter's
			// lower right at (40, 0), drops to −7.5.
			Assert.Equal(new Vector3(20, 5, 0), Vert(vh, 9).position);
			Assert.Equal(new Vector3(40, -7.5f, 0), Vert(vh, 15).position);
			// Along the curve each vertex turns by the curve's slope, 10 up over the 40 wide rect.
			AssetBuilder.Set(curved, "local", false);
			AssetBuilder.Set(curved, "alignAlongCurve", true);
			vh = Letters(4);
			curved.ModifyMesh(vh);
			// Vertex 1 is the first letter's upper left at (0, 10).
			Assert.True(Vector3.Distance(Quaternion.Euler(0, 0, Mathf.Atan(0.25f) * Mathf.Rad2Deg) * new Vector3(0, 10, 0), Vert(vh, 1).position) < 1e-3f);
			curved.enabled = false;

			VertexBendEffect bend = Add<VertexBendEffect>(label, "scale", Mathf.PI / 20f, "amplitude", 2f);
			vh = Letters(2);
			bend.ModifyMesh(vh);
			// Vertex 2 is the first letter's upper right, which stays at (10, 10). Vertex 6 is the
			// second letter's upper right, which rises by the amplitude 2.
			Assert.Equal(new Vector3(10, 10, 0), Vert(vh, 2).position);
			Assert.Equal(new Vector3(20, 12, 0), Vert(vh, 6).position);
			AssetBuilder.Set(bend, "keepCharacter", false);
			vh = Letters(1);
			bend.ModifyMesh(vh);
			// Without keepCharacter each vertex moves by itself. The expected lifts match 2 ×
			// sin(x × π/20): 2 at x 10 and 0 at x 0.
			Assert.Equal(new Vector3(10, 2, 0), Vert(vh, 3).position);
			Assert.Equal(new Vector3(0, 10, 0), Vert(vh, 1).position);
			bend.enabled = false;

			Flip flip = Add<Flip>(label, "flipX", true);
			vh = Letters(1);
			flip.ModifyMesh(vh);
			// Flipping on x swaps u: vertex 0 goes from (0, 0) to (1, 0) and vertex 2 from (1, 1)
			// to (0, 1).
			Assert.Equal(new Vector4(1, 0), Vert(vh, 0).uv0);
			Assert.Equal(new Vector4(0, 1), Vert(vh, 2).uv0);
			flip.FlipY = true;
			flip.FlipX = false;
			vh = Letters(1);
			flip.ModifyMesh(vh);
			// Flipping on y swaps v instead.
			Assert.Equal(new Vector4(0, 1), Vert(vh, 0).uv0);
			Assert.Equal(new Vector4(1, 0), Vert(vh, 2).uv0);
		}

		[Fact]
		public void TypewriterRevealsALetterPerStepOfTimeAndAClonePlaysOnAwake()
		{
			GameObject template = Label();
			// The template is kept inactive so playOnAwake fires only when the clone is activated.
			template.SetActive(false);
			Add<TypewriterText>(template, "secondsPerLetter", 0.1f, "playOnAwake", true);
			TypewriterText typewriter = Object.Instantiate(template).GetComponent<TypewriterText>();
			typewriter.gameObject.SetActive(true);
			Assert.True(typewriter.IsPlaying);

			PlayerLoop.Step(0.25f);
			VertexHelper vh = Letters(4);
			typewriter.ModifyMesh(vh);
			// After 0.25 s at 0.1 s per letter, the first two letters show (vertices 4 and 7
			// belong to letter 1). The third and fourth letters stay at alpha 0.
			Assert.Equal(new byte[] { 255, 255, 0, 0 }, new[] { Vert(vh, 4).color.a, Vert(vh, 7).color.a, Vert(vh, 8).color.a, Vert(vh, 15).color.a });
			PlayerLoop.Step(0.25f);
			vh = Letters(4);
			typewriter.ModifyMesh(vh);
			// After 0.5 s, time for five letters has passed, so all four show and playback ends.
			Assert.Equal(255, Vert(vh, 15).color.a);
			Assert.False(typewriter.IsPlaying);

			// Not playing, all letters show.
			vh = Letters(4);
			typewriter.ModifyMesh(vh);
			Assert.Equal(255, Vert(vh, 12).color.a);
			typewriter.SetProgress(0.1f);
			vh = Letters(4);
			typewriter.ModifyMesh(vh);
			// At progress 0.1 only the first letter shows.
			Assert.Equal(new byte[] { 255, 0 }, new[] { Vert(vh, 0).color.a, Vert(vh, 4).color.a });
			// Shown letters keep the text's own alpha.
			typewriter.Stop();
			vh = Letters(1);
			for (int i = 0; i < 4; i++)
			{
				UIVertex v = Vert(vh, i);
				v.color.a = 128;
				vh.SetUIVertex(v, i);
			}
			typewriter.ModifyMesh(vh);
			Assert.Equal(128, Vert(vh, 2).color.a);
		}
	}
}
