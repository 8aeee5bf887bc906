/*
 * Checks a set of small helpers outside the state machine: the profanity word list, a 2x2 matrix
 * type, the Cohen–Sutherland out-code, serialization of an effect's delay range, frame-driven
 * counters, and the number, time span, renderer, URI, list and string builder extensions. Each
 * test calls its helper directly and asserts concrete values. Only the counter test advances
 * frames through PlayerLoop.Step, and the Cohen–Sutherland test reaches a non-public method by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using elbeRo.EffectSystem;
using elbeRo.Extensions;
using elbeRo.General;
using elbeRo.Math;
using elbeRo.Utilities;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class MiscTests : EngineTest
	{
		[Fact]
		public void ProfanityFilter_MatchesWholeWordsOfTheShippedListIgnoringCase()
		{
			// Matching ignores case but needs a whole word: "damnation" contains a listed word yet
			// is not flagged, and null yields false instead of throwing.
			Assert.True(elbeRo.ProfanityFilter.ProfanityFilter.ContainsProfanity("Damn"));
			Assert.True(elbeRo.ProfanityFilter.ProfanityFilter.ContainsProfanity("SHIT"));
			Assert.False(elbeRo.ProfanityFilter.ProfanityFilter.ContainsProfanity("damnation"));
			Assert.False(elbeRo.ProfanityFilter.ProfanityFilter.ContainsProfanity("hello there"));
			Assert.False(elbeRo.ProfanityFilter.ProfanityFilter.ContainsProfanity(null));
		}

		/// <summary>
		/// Compares within 1e-5 so rounding in the trigonometry does not fail the matrix checks.
		/// </summary>
		static void Near(Vector2 expected, Vector2 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-5f, expected + " != " + actual);
		}

		[Fact]
		public void Matrix2x2_RotatesInvertsAndMultiplies()
		{
			// A quarter turn maps x onto y, and MulT, the transposed product, turns it back.
			// Multiplying rotations adds their angles: π/4 + π/2 = 3π/4.
			Matrix2x2 rotation = new Matrix2x2(Mathf.PI / 2f);
			Near(new Vector2(0f, 1f), rotation.Mul(new Vector2(1f, 0f)));
			Near(new Vector2(1f, 0f), rotation.MulT(new Vector2(0f, 1f)));
			Assert.Equal(Mathf.PI / 2f, rotation.angle, 5);
			Assert.Equal(Mathf.PI * 0.75f, new Matrix2x2(Mathf.PI / 4f).Mul(rotation).angle, 5);

			// The two vectors act as columns, so the determinant is 2·4 − 3·1 = 5 and m·(1,3) =
			// 1·(2,1) + 3·(3,4) = (11,13). m times its inverse must send both unit vectors to
			// themselves.
			Matrix2x2 m = new Matrix2x2(new Vector2(2f, 1f), new Vector2(3f, 4f));
			Assert.Equal(5f, m.GetDeterminant());
			Matrix2x2 product = m.Mul(m.Invert());
			Near(new Vector2(1f, 0f), product.Mul(new Vector2(1f, 0f)));
			Near(new Vector2(0f, 1f), product.Mul(new Vector2(0f, 1f)));
			Near(new Vector2(11f, 13f), m.Mul(new Vector2(1f, 3f)));
		}

		[Fact]
		public void CohenSutherland_OutCodesCombineSidesAndCountEdgesAsInside()
		{
			// ComputeOutCode is non-public, so it is looked up and invoked through reflection, and
			// the lambda unboxes its byte result.
			MethodInfo outCode = typeof(CohenSutherland).GetMethod("ComputeOutCode", BindingFlags.Static | BindingFlags.NonPublic);
			Rect box = new Rect(0f, 0f, 10f, 10f);
			Func<float, float, byte> code = (x, y) => (byte)outCode.Invoke(null, new object[] { box, x, y });
			// Points on the border, like the corner (10,0), count as inside and give 0. A point
			// past two sides gets both side bits OR'd together: (−1,11) gives 9 and (11,−1), past
			// the opposite pair, gives 6.
			Assert.Equal(0, code(5f, 5f));
			Assert.Equal(0, code(10f, 0f));
			Assert.Equal(9, code(-1f, 11f));
			Assert.Equal(6, code(11f, -1f));
		}

		/// <summary>
		/// Gives an Effect field a serialized home on a ScriptableObject so that Instantiate copies
		/// it through Unity's serializer.
		/// </summary>
		public class EffectHolder : ScriptableObject
		{
			public Effect effect;
		}

		[Fact]
		public void Effect_KeepsItsMinMaxFloatRangeThroughTheSerializer()
		{
			EffectHolder holder = ScriptableObject.CreateInstance<EffectHolder>();
			// The effect field is already populated on a fresh instance, with probability 1.
			Assert.Equal(1f, holder.effect.Probability);
			holder.effect.RandomDelay.min = 0.5f;
			holder.effect.RandomDelay.max = 2f;

			// Instantiate clones through serialization, so the copy must own a separate
			// RandomDelay object that still carries 0.5 and 2.
			EffectHolder copy = UnityEngine.Object.Instantiate(holder);
			Assert.NotSame(holder.effect.RandomDelay, copy.effect.RandomDelay);
			Assert.Equal(0.5f, copy.effect.RandomDelay.min);
			Assert.Equal(2f, copy.effect.RandomDelay.max);
		}

		[Fact]
		public void CounterUtility_CountsUpAfterItsDelayAndReportsEachValueAndTheEnd()
		{
			PlayerLoop.Step();
			List<int> values = new List<int>();
			List<string> events = new List<string>();
			// values.Add receives each counted value, and the completion callback reads the last
			// one, which must be the end value 30.
			CounterUtility.StartCountUpTime(0, 30, 0.5f, 0.25f, values.Add, () => events.Add("start"), () => events.Add("complete " + values[values.Count - 1]));

			// Nothing is reported in the first 10 frames, start has fired by frame 40 and
			// completion by frame 50; the values never decrease along the way.
			PlayerLoop.Step(10);
			Assert.Empty(events);
			PlayerLoop.Step(30);
			Assert.Equal(new[] { "start" }, events);
			PlayerLoop.Step(10);
			Assert.Equal(new[] { "start", "complete 30" }, events);
			for (int i = 1; i < values.Count; i++) Assert.True(values[i] >= values[i - 1]);
			Assert.True(values.Count >= 25, "one value per frame");

			List<float> floats = new List<float>();
			bool done = false;
			// A float count from 1 to 2 with a null start callback; after 20 frames it has
			// finished, and its last reported value is exactly the end value.
			CounterUtility.StartFloatCountUp(1f, 2f, 4f, 0f, floats.Add, null, () => done = true);
			PlayerLoop.Step(20);
			Assert.True(done);
			Assert.Equal(2f, floats[floats.Count - 1]);
		}

		[Fact]
		public void FloatAndIntExtensions_FormatConvertAndCompare()
		{
			Assert.Equal(TimeSpan.FromSeconds(90.5), 90.5f.ToTimeSpan());
			// Values beyond TimeSpan's range clamp to MaxValue or MinValue rather than overflow.
			Assert.Equal(TimeSpan.MaxValue, float.MaxValue.ToTimeSpan());
			Assert.Equal(TimeSpan.MinValue, float.MinValue.ToTimeSpan());
			Assert.Equal("1,234.50", 1234.5f.ToStringCulture(2, "en-US"));
			// German currency formatting puts a no-break space before the euro sign; it is swapped
			// for a plain space so the literal can match.
			Assert.Equal("1.234,50 €", 1234.5f.ToStringCultureCurrency("de-DE").Replace('\u00a0', ' '));
			// Zero counts as having the same sign as a positive number.
			Assert.True(0f.HaveSameSign(3f));
			Assert.False((-1f).HaveSameSign(3f));

			Assert.Equal("1,234,567", 1234567.IntToStringCulture("en"));
			Assert.Equal("1.234.567", 1234567.IntToStringCulture("de-DE"));
			Assert.Equal(55, 10.Fibonacci());
			Assert.Equal(0, 0.Fibonacci());
			// Mod keeps the result within 0..4 for modulus 5: −3 gives 2, where C#'s % operator
			// would give −3.
			Assert.Equal(2, (-3).Mod(5));
			Assert.Equal(3, 8.Mod(5));
		}

		[Fact]
		public void TimeSpanExtension_Formats()
		{
			// Minutes are not folded into hours: 3725 s is 62 min 5 s, written as 62:05.00 with
			// hundredths.
			Assert.Equal("01:15.25", TimeSpan.FromSeconds(75.25).ToTimeString());
			Assert.Equal("62:05.00", TimeSpan.FromSeconds(3725).ToTimeString());
			// Days fold into the hour field, so 1 day 2 h becomes 26 hours.
			Assert.Equal("26:03:04", new TimeSpan(1, 2, 3, 4).ToDayTimeString());
			// With a unit word, 1 day 2 h prints as 2 days. Without one, spans of an hour or more
			// use h:mm:ss and shorter spans use mm:ss.
			Assert.Equal("2 days", new TimeSpan(1, 2, 0, 0).ToDynamicTimeString("days"));
			Assert.Equal("1:02:03", new TimeSpan(1, 2, 3).ToDynamicTimeString());
			Assert.Equal("01:05", TimeSpan.FromSeconds(65).ToDynamicTimeString());
		}

		[Fact]
		public void RendererExtension_SortsLowerObjectsInFrontWithinTheSortingOrderRange()
		{
			Renderer near = new GameObject("Near").AddComponent<MeshRenderer>();
			Renderer far = new GameObject("Far").AddComponent<MeshRenderer>();
			near.transform.position = new Vector3(0, -40, 0);
			far.transform.position = new Vector3(0, 40, 0);
			// The lower renderer (y −40) gets short.MaxValue and the higher one (y 40) gets
			// short.MinValue, the two ends of the sortingOrder range.
			new[] { near, far }.UpdateSortingOrderByPosition();
			Assert.Equal(short.MaxValue, near.sortingOrder);
			Assert.Equal(short.MinValue, far.sortingOrder);
		}

		[Fact]
		public void UriExtension_MakesRelativeUrisKeepingThePort()
		{
			Uri from = new Uri("http://host:8080/app/pages/index.html");
			Assert.Equal("../data/file.json", from.MakeRelativeUriNet(new Uri("http://host:8080/app/data/file.json")).ToString());
			Assert.Equal("other.html", from.MakeRelativeUriNet(new Uri("http://host:8080/app/pages/other.html")).ToString());
			Assert.Equal("../data/file.json?x=1#top", from.MakeRelativeUriNet(new Uri("http://host:8080/app/data/file.json?x=1#top")).ToString());
			// A first segment that holds a colon is prefixed with ./ so that it cannot be read as
			// a URI scheme.
			Assert.Equal("./a:b", from.MakeRelativeUriNet(new Uri("http://host:8080/app/pages/a:b")).ToString());
			Assert.Equal(string.Empty, from.MakeRelativeUriNet(from).ToString());
			Uri otherPort = new Uri("http://host:9090/app/data/file.json");
			// When the port differs, no relative form exists and the target instance itself is
			// returned.
			Assert.Same(otherPort, from.MakeRelativeUriNet(otherPort));
			Assert.Throws<InvalidOperationException>(() => from.MakeRelativeUriNet(new Uri("data", UriKind.Relative)));
			Assert.Throws<ArgumentNullException>(() => from.MakeRelativeUriNet(null));
		}

		[Fact]
		public void ListAndStringBuilderExtensions()
		{
			// Seed 7 makes the shuffle repeatable, so the NotEqual check is stable. The SortedSet
			// check proves the result is still a permutation of 1..8.
			UnityEngine.Random.InitState(7);
			List<int> list = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8 };
			list.Shuffle();
			Assert.NotEqual(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, list);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new SortedSet<int>(list));
			Assert.Contains(list.RandomElement(), list);
			// Duplicates in the query do not matter, and an empty query is always contained.
			Assert.True(list.ContainsAll(new[] { 8, 1, 1 }));
			Assert.False(list.ContainsAll(new[] { 1, 9 }));
			Assert.True(list.ContainsAll(new int[0]));
			List<string> words = new List<string> { "apple", "bean", "avocado" };
			Assert.Equal("apple", words.FindFirstOrDefault(w => w.StartsWith("a")));
			Assert.Equal("avocado", words.FindLastOrDefault(w => w.StartsWith("a")));
			Assert.Null(words.FindLastOrDefault(w => w.StartsWith("z")));

			StringBuilder builder = new StringBuilder("some text");
			// Called as a static method because StringBuilder's own instance Clear would otherwise
			// be chosen over the extension.
			StringBuilderExtension.Clear(builder);
			Assert.Equal(string.Empty, builder.Append("").ToString());
		}
	}
}
