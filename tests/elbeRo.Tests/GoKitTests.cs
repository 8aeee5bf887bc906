/*
 * Tests for the GoKit tween actions. Each test builds a controller asset, spawns a runtime for it,
 * advances the player loop by fixed seconds and checks the tweened values partway through and at
 * the end. Targets cover Transform and RectTransform fields, typed parameters that drive a
 * finished trigger and a transition, delayed, eased and ping-pong loops that replay on re-entry,
 * and "from" and relative tweens. The last test drives a GoTween directly to check that every ease
 * type meets the start and end values.
 */
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.GoKit;
using elbeRo.StateMachine.Conditions.Parameter;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class GoKitTests : EngineTest
	{
		/// <summary>A tween action in the state, its fields set by name and value pairs; a 1 second linear tween unless set.</summary>
		static T Tween<T>(AssetBuilder asset, State state, params object[] fields) where T : SerializedAction
		{
			// asset.Action creates the action inside the state; the loop below then sets its
			// serialized fields.
			T action = asset.Action<T>(state);
			// Fields come in name and value pairs, so i advances by two. An odd count makes
			// fields[i + 1] throw IndexOutOfRangeException.
			for (int i = 0; i < fields.Length; i += 2)
			{
				// Every even slot must hold a string, or the cast throws InvalidCastException.
				AssetBuilder.Set(action, (string)fields[i], fields[i + 1]);
			}
			return action;
		}

		static RectTransform Rect(string name)
		{
			// A bare GameObject given a RectTransform, so the anchor, pivot, size and offset
			// tweens have a UI target.
			return new GameObject(name).AddComponent<RectTransform>();
		}

		static void Near(Vector3 expected, Vector3 actual)
		{
			// Rotation and interpolated vectors can drift slightly in float, so this compares
			// distance against 1e-3 rather than testing exact equality.
			Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + " but was " + actual);
		}

		static void Near(float expected, float actual)
		{
			// The same tolerance for single angles, such as a y euler read back after a quarter
			// turn.
			Assert.True(Mathf.Abs(expected - actual) < 1e-3f, "expected " + expected + " but was " + actual);
		}

		[Fact]
		public void TransformAndRectTransformActionsTweenTheirTargets()
		{
			// Each target object receives only the tweens that the test checks on it, so no two
			// tweens write the same field.
			Transform body = new GameObject("Body").transform;
			RectTransform panel = Rect("Panel");
			RectTransform label = Rect("Label");
			RectTransform frame = Rect("Frame");
			Transform shaken = new GameObject("Shaken").transform;
			AssetBuilder asset = new AssetBuilder("Transforms");
			State state = asset.State("Tween");
			// With the default 1 s linear tween, x goes from 0 to 4. After 0.5 s it is 4 × 0.5 =
			// 2, as checked below.
			Tween<TweenPosition>(asset, state, "gameObject", (GameObjectParameter)body.gameObject, "endValue", (Vector3Parameter)new Vector3(4, 0, 0));
			// A 90° yaw tween reaches 45° at the halfway step.
			Tween<TweenRotation>(asset, state, "gameObject", (GameObjectParameter)body.gameObject, "endValue", (QuaternionParameter)Quaternion.Euler(0, 90, 0));
			// Scale starts at one and reaches (3, 3, 3), so halfway it is 1 + (3 − 1) × 0.5 = 2 on
			// each axis.
			Tween<TweenScale>(asset, state, "gameObject", (GameObjectParameter)body.gameObject, "endValue", (Vector3Parameter)new Vector3(3, 3, 3));
			Tween<TweenAnchorMin>(asset, state, "gameObject", (GameObjectParameter)panel.gameObject, "endValue", (Vector2Parameter)Vector2.zero);
			Tween<TweenAnchorMax>(asset, state, "gameObject", (GameObjectParameter)panel.gameObject, "endValue", (Vector2Parameter)Vector2.one);
			Tween<TweenPivot>(asset, state, "gameObject", (GameObjectParameter)panel.gameObject, "endValue", (Vector2Parameter)new Vector2(0, 1));
			Tween<TweenSizeDelta>(asset, state, "gameObject", (GameObjectParameter)panel.gameObject, "endValue", (Vector2Parameter)new Vector2(20, 40));
			Tween<TweenAnchoredPosition>(asset, state, "gameObject", (GameObjectParameter)panel.gameObject, "endValue", (Vector2Parameter)new Vector2(8, 0));
			Tween<TweenAnchoredPosition3D>(asset, state, "gameObject", (GameObjectParameter)label.gameObject, "endValue", (Vector3Parameter)new Vector3(0, 8, 2));
			// useMax set to true makes the tween drive offsetMax, which is asserted to reach (60,
			// 60) at the end.
			Tween<TweenOffset>(asset, state, "gameObject", (GameObjectParameter)frame.gameObject, "endValue", (Vector2Parameter)new Vector2(60, 60), "useMax", true);
			// The shake moves the object off its start during the tween and is asserted to leave
			// it back at zero once finished.
			Tween<TweenShake>(asset, state, "gameObject", (GameObjectParameter)shaken.gameObject, "shakeMagnitude", (Vector3Parameter)Vector3.one);

			// Spawning starts the controller in the Tween state, so all the actions begin
			// together.
			Spawn(asset.Controller);
			PlayerLoop.Step(0.5f);
			Near(new Vector3(2, 0, 0), body.position);
			Near(new Vector3(2, 2, 2), body.localScale);
			Near(45f, body.eulerAngles.y);
			// At the halfway step the only panel field checked is sizeDelta; the panel's other
			// fields are checked at the end.
			Assert.Equal(new Vector2(60, 70), panel.sizeDelta);
			Assert.NotEqual(Vector3.zero, shaken.position);

			// A second 0.5 s brings the total to the full 1 s, so every tween is asserted at its
			// exact end value.
			PlayerLoop.Step(0.5f);
			Near(new Vector3(4, 0, 0), body.position);
			Near(90f, body.eulerAngles.y);
			Near(new Vector3(3, 3, 3), body.localScale);
			Assert.Equal(new Vector2(0, 0), panel.anchorMin);
			Assert.Equal(new Vector2(1, 1), panel.anchorMax);
			Assert.Equal(new Vector2(0, 1), panel.pivot);
			Assert.Equal(new Vector2(20, 40), panel.sizeDelta);
			Assert.Equal(new Vector2(8, 0), panel.anchoredPosition);
			Assert.Equal(new Vector3(0, 8, 2), label.anchoredPosition3D);
			Assert.Equal(new Vector2(60, 60), frame.offsetMax);
			Assert.Equal(new Vector2(-50, -50), frame.offsetMin);
			Assert.Equal(Vector3.zero, shaken.position);
		}
			[Fact]
		public void ValueActionsTweenParametersAndSetTheFinishedTrigger()
		{
			AssetBuilder asset = new AssetBuilder("Values");
			SerializedParameter number = asset.Parameter("number", ParameterType.Float);
			SerializedParameter count = asset.Parameter("count", ParameterType.Int);
			SerializedParameter tint = asset.Parameter("tint", ParameterType.Color);
			SerializedParameter flat = asset.Parameter("flat", ParameterType.Vector2);
			SerializedParameter point = asset.Parameter("point", ParameterType.Vector3);
			SerializedParameter turn = asset.Parameter("turn", ParameterType.Quaternion);
			SerializedParameter finished = asset.Parameter("finished", ParameterType.Trigger);
			State state = asset.State("Tween");
			State done = asset.State("Done");
			// The float goes from 0 to 8. After 0.25 s it is 8 × 0.25 = 2. The trigger named as
			// finishedTrigger is set only when the tween completes.
			Tween<TweenFloat>(asset, state, "result", AssetBuilder.Ref<FloatParameter>(number), "endValue", (FloatParameter)8f,
				"finishedTrigger", AssetBuilder.Ref<TriggerParameter>(finished));
			// The int tween's halfway value, 10 × 0.25 = 2.5, is read back as 2.
			Tween<TweenIntProperty>(asset, state, "result", AssetBuilder.Ref<IntParameter>(count), "endValue", (IntParameter)10);
			Tween<TweenColor>(asset, state, "result", AssetBuilder.Ref<ColorParameter>(tint), "endValue", (ColorParameter)Color.red);
			Tween<TweenVector2>(asset, state, "result", AssetBuilder.Ref<Vector2Parameter>(flat), "endValue", (Vector2Parameter)new Vector2(2, 4));
			Tween<TweenVector3>(asset, state, "result", AssetBuilder.Ref<Vector3Parameter>(point), "endValue", (Vector3Parameter)new Vector3(0, 0, 6));
			Tween<TweenQuaternion>(asset, state, "result", AssetBuilder.Ref<QuaternionParameter>(turn), "endValue", (QuaternionParameter)Quaternion.Euler(90, 0, 0));
			AssetBuilder.Set(asset.Condition<TriggerCondition>(asset.Transition(state, done)), "parameter", AssetBuilder.Ref<TriggerParameter>(finished));
			// The colour parameter starts black, so a quarter of the way to red gives (0.25, 0, 0,
			// 1). It is set before Spawn, which is when the runtime takes its values.
			tint.DefaultColorValue = Color.black;

			GameObjectRuntime runner = Spawn(asset.Controller);
			PlayerLoop.Step(0.25f);
			Assert.Equal(2f, runner.GetFloat("number"));
			Assert.Equal(2, runner.GetInt("count"));
			Assert.Equal(new Color(0.25f, 0, 0, 1), runner.GetColor("tint"));
			Assert.Equal(new Vector2(0.5f, 1), runner.GetVector2("flat"));
			Assert.Equal(new Vector3(0, 0, 1.5f), runner.GetVector3("point"));
			// A quarter of a 90° pitch is 22.5°.
			Near(22.5f, runner.GetQuaternion("turn").eulerAngles.x);
			// The trigger must stay false while the tweens are still running.
			Assert.False(runner.GetBool("finished"));

			// 0.25 + 0.75 s completes the 1 s tweens.
			PlayerLoop.Step(0.75f);
			Assert.Equal(8f, runner.GetFloat("number"));
			Assert.Equal(10, runner.GetInt("count"));
			Assert.Equal(Color.red, runner.GetColor("tint"));
			Assert.Equal(new Vector2(2, 4), runner.GetVector2("flat"));
			Assert.Equal(new Vector3(0, 0, 6), runner.GetVector3("point"));
			// The angle from identity is compared instead of euler x, because a 90° pitch can read
			// back through other euler combinations.
			Near(90f, Quaternion.Angle(Quaternion.identity, runner.GetQuaternion("turn")));
			Assert.True(runner.GetBool("finished"));
			// The trigger was set in the previous step. The transition to Done is taken on the
			// next step.
			PlayerLoop.Step();
			Assert.Equal("Done", runner.Runtime.State.UniqueName);
		}
		[Fact]
		public void DelayThenEasedPingPongIterationsAndAgainOnReentry()
		{
			AssetBuilder asset = new AssetBuilder("Loops");
			SerializedParameter number = asset.Parameter("number", ParameterType.Float);
			SerializedParameter finished = asset.Parameter("finished", ParameterType.Trigger);
			State state = asset.State("Tween");
			asset.State("Idle");
			// Timing: a 0.5 s delay, then QuadIn eased 1 s iterations in ping-pong, two of them,
			// one up and one back, for 2.5 s in all.
			Tween<TweenFloat>(asset, state, "result", AssetBuilder.Ref<FloatParameter>(number), "endValue", (FloatParameter)8f,
				"finishedTrigger", AssetBuilder.Ref<TriggerParameter>(finished), "delay", (FloatParameter)0.5f,
				"easeType", GoEaseType.QuadIn, "iterations", 2, "loopType", GoLoopType.PingPong);

			GameObjectRuntime runner = Spawn(asset.Controller);
			for (int entry = 0; entry < 2; entry++)
			{
				// One value per 0.5 s step. Step 1 is still in the delay, so 0. Step 2 is QuadIn
				// at t = 0.5, so 0.5² × 8 = 2. Step 3 ends the first iteration at 8. Steps 4 and 5
				// run back to 2 and then to 0.
				float[] expected = { 0f, 2f, 8f, 2f, 0f };
				foreach (float value in expected)
				{
					// Checked before each step, so the trigger can only show up after the last
					// one.
					Assert.False(runner.GetBool("finished"));
					PlayerLoop.Step(0.5f);
					Assert.Equal(value, runner.GetFloat("number"));
				}
				Assert.True(runner.GetBool("finished"));
				// The trigger is cleared by hand because the Tween state has no transition that
				// would consume it.
				runner.SetBool("finished", false);
				// Setting 5 shows that the replay does not start from the current value: the first
				// step after re-entry reads 0 again.
				runner.SetFloat("number", 5f);
				// Playing Idle and then Tween leaves the state and re-enters it, which restarts
				// the action.
				runner.Play("Idle");
				runner.Play("Tween");
			}
		}

		[Fact]
		public void FromAndRelativeTweensAndReplayFromTheFirstStart()
		{
			Transform absolute = new GameObject("Absolute").transform;
			Transform relative = new GameObject("Relative").transform;
			// Both targets start at x = 1.
			absolute.position = relative.position = new Vector3(1, 0, 0);
			AssetBuilder asset = new AssetBuilder("From");
			State state = asset.State("Tween");
			asset.State("Idle");
			// With "from", the tween runs from endValue back to the start position. The target
			// jumps to x = 4 on spawn, reads 2.5 at halfway and ends at 1.
			Tween<TweenPosition>(asset, state, "gameObject", (GameObjectParameter)absolute.gameObject, "endValue", (Vector3Parameter)new Vector3(4, 0, 0), "from", true);
			// Relative: endValue is added to the start, 1 + 2 = 3, so halfway is 2.
			Tween<TweenPosition>(asset, state, "gameObject", (GameObjectParameter)relative.gameObject, "endValue", (Vector3Parameter)new Vector3(2, 0, 0), "isRelativ", true);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal(new Vector3(4, 0, 0), absolute.position);
			PlayerLoop.Step(0.5f);
			Assert.Equal(new Vector3(2.5f, 0, 0), absolute.position);
			Assert.Equal(new Vector3(2, 0, 0), relative.position);
			PlayerLoop.Step(0.5f);
			Assert.Equal(new Vector3(1, 0, 0), absolute.position);
			Assert.Equal(new Vector3(3, 0, 0), relative.position);

			// Re-entry restarts the relative tween from its first start, x = 1, rather than adding
			// 2 to the 3 it reached. A full second ends at 3 again.
			runner.Play("Idle");
			runner.Play("Tween");
			Assert.Equal(new Vector3(1, 0, 0), relative.position);
			PlayerLoop.Step(1f);
			Assert.Equal(new Vector3(3, 0, 0), relative.position);
		}

		[Fact]
		public void EveryEaseStartsAtTheStartAndEndsAtTheEnd()
		{
			Transform body = new GameObject("Body").transform;
			// Each ease gets a fresh 2 s tween on the same body, driven directly with goTo at
			// chosen times.
			foreach (GoEaseType ease in System.Enum.GetValues(typeof(GoEaseType)))
			{
				GoTween tween = new GoTween(body, 2f, new GoTweenConfig().setEaseType(ease));
				tween.addTweenProperty(new PositionTweenProperty(new Vector3(10, 0, 0), false, false));
				// goTo(0) and goTo(2) check the ease's endpoints: x = 0 and x = 10.
				tween.goTo(0f);
				Near(0f, body.position.x);
				tween.goTo(2f);
				Near(10f, body.position.x);
				tween.goTo(1f);
				// Linear and InOut eases are asserted to pass through the midpoint, 5, at half
				// time. Every other ease is asserted to differ from 5 at two decimal places.
				if (ease.ToString().EndsWith("InOut") || ease == GoEaseType.Linear)
				{
					Near(5f, body.position.x);
				}
				else
				{
					Assert.NotEqual(5f, body.position.x, 2);
				}
				// Puts the body back at x = 0 before the next ease is tested.
				tween.goTo(0f);
			}
		}
}
}
