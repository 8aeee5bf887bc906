/*
 * Tests for the input actions, input conditions, pointer and gesture readers, the mouse-to-touch
 * emulation and the DPI-scaled drag threshold. Each test plays the host: it sets UnityEngine.Input
 * values, such as keys, buttons, the mouse and touches, before stepping the player loop, then
 * reads the parameters that actions wrote or the state that conditions led to. Small helpers add
 * actions and conditions with fields set by name, create parameters with references, and feed
 * one-finger strokes frame by frame.
 */
using System.Collections;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.GameObjectStateMachine.Transitions;
using elbeRo.Input;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Conditions;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using In = elbeRo.StateMachine.Actions.Input;
using IsIn = elbeRo.StateMachine.Conditions.Input;
using Gesture = elbeRo.StateMachine.Actions.TouchKit;
using IsGesture = elbeRo.StateMachine.Conditions.TouchKit;

namespace elbeRo.Tests
{
	public class InputTests : EngineTest
	{
		// Adds an action to the state and sets its fields by name and value.
		static T Add<T>(AssetBuilder asset, State state, params object[] fields) where T : SerializedAction
		{
			T action = asset.Action<T>(state);
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(action, (string)fields[i], fields[i + 1]);
			return action;
		}

		// A transition from one state to another on one condition whose fields are set by name and value.
		static void When<T>(AssetBuilder asset, State from, State to, params object[] fields) where T : SerializedCondition
		{
			T condition = asset.Condition<T>(asset.Transition(from, to));
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(condition, (string)fields[i], fields[i + 1]);
		}

		static T Ref<T>(AssetBuilder asset, string name, ParameterType type) where T : AbstractParameter
		{
			// Creates the parameter on the asset and returns a reference to it, ready to assign to
			// an action or condition field.
			return AssetBuilder.Ref<T>(asset.Parameter(name, type));
		}

		static Touch Finger(int id, TouchPhase phase, float x, float y)
		{
			// A single touch with the given finger id, phase and screen position.
			return new Touch { fingerId = id, phase = phase, position = new Vector2(x, y) };
		}

		// The host's part: one finger goes down at the first point, moves through the others and comes up at the last,
		// one frame each; then a frame without touches.
		static void Stroke(params Vector2[] path)
		{
			for (int i = 0; i < path.Length; i++)
			{
				// First point Began, last Ended, any between Moved. A one-point path only gets
				// Began, because the first test wins.
				TouchPhase phase = i == 0 ? TouchPhase.Began : i == path.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved;
				UnityEngine.Input.touches = new[] { Finger(0, phase, path[i].x, path[i].y) };
				PlayerLoop.Step();
			}
			// The empty frame lets gesture recognizers see that the finger has left.
			UnityEngine.Input.touches = new Touch[0];
			PlayerLoop.Step();
		}

		static string StateOf(GameObjectRuntime runner)
		{
			return runner.Runtime.State.UniqueName;
		}

		[Fact]
		public void InputActionsReadKeysButtonsAxesMouseTextAndAcceleration()
		{
			AssetBuilder asset = new AssetBuilder("Input");
			State idle = asset.State("Idle");
			// reads and actions are parallel arrays. Indices 0–2 are key reads, 3–5 button reads
			// and 6–8 mouse-button reads.
			string[] reads = { "key", "keyDown", "keyUp", "button", "buttonDown", "buttonUp", "mouse", "mouseDown", "mouseUp" };
			System.Type[] actions = { typeof(In.GetKey), typeof(In.GetKeyDown), typeof(In.GetKeyUp), typeof(In.GetButton), typeof(In.GetButtonDown),
				typeof(In.GetButtonUp), typeof(In.GetMouseButton), typeof(In.GetMouseButtonDown), typeof(In.GetMouseButtonUp) };
			for (int i = 0; i < reads.Length; i++)
			{
				// The action type is only known as a System.Type here, so the generic Action
				// method is invoked through reflection.
				SerializedAction action = (SerializedAction)typeof(AssetBuilder).GetMethod("Action").MakeGenericMethod(actions[i]).Invoke(asset, new object[] { idle });
				// The field and value follow the group. Keys get keyName "space", buttons get
				// buttonName "Jump", and mouse reads get button 1. The (object) cast lets the
				// conditional's branches share a type.
				AssetBuilder.Set(action, i < 3 ? "keyName" : i < 6 ? "buttonName" : "button", i < 3 ? (StringParameter)"space" : i < 6 ? (object)(StringParameter)"Jump" : (IntParameter)1);
				AssetBuilder.Set(action, "everyFrame", true);
				AssetBuilder.Set(action, "result", Ref<BoolParameter>(asset, reads[i], ParameterType.Bool));
			}
			Add<In.GetAxis>(asset, idle, "axisName", (StringParameter)"Horizontal", "everyFrame", true, "result", Ref<FloatParameter>(asset, "axis", ParameterType.Float));
			Add<In.GetMousePosition>(asset, idle, "mousePosition", Ref<Vector3Parameter>(asset, "position", ParameterType.Vector3));
			Add<In.GetMouseScrollDelta>(asset, idle, "mouseScrollDelta", Ref<Vector3Parameter>(asset, "scroll", ParameterType.Vector3));
			Add<In.GetInputString>(asset, idle, "inputString", Ref<StringParameter>(asset, "text", ParameterType.String));
			Add<In.GetAcceleration>(asset, idle, "acceleration", Ref<Vector3Parameter>(asset, "acceleration", ParameterType.Vector3));

			UnityEngine.Input.SetKey("space", true);
			UnityEngine.Input.SetButton("Jump", true);
			UnityEngine.Input.SetMouseButton(1, true);
			UnityEngine.Input.SetAxis("Horizontal", 0.5f);
			UnityEngine.Input.mousePosition = new Vector3(10f, 20f, 0f);
			UnityEngine.Input.mouseScrollDelta = new Vector2(0f, 2f);
			UnityEngine.Input.inputString = "hi";
			UnityEngine.Input.acceleration = new Vector3(1f, 2f, 3f);
			// Inputs are set before Spawn, so the first frame already sees the press.
			GameObjectRuntime runner = Spawn(asset.Controller);

			// The frame of the press: held and down.
			System.Func<string, bool> read = runner.GetBool;
			// Each group reads held true, down true, up false.
			Assert.Equal(new[] { true, true, false, true, true, false, true, true, false }, System.Array.ConvertAll(reads, n => read(n)));
			Assert.Equal(0.5f, runner.GetFloat("axis"));
			Assert.Equal(new Vector3(10f, 20f, 0f), runner.GetVector3("position"));
			Assert.Equal(new Vector3(0f, 2f, 0f), runner.GetVector3("scroll"));
			Assert.Equal("hi", runner.GetString("text"));
			Assert.Equal(new Vector3(1f, 2f, 3f), runner.GetVector3("acceleration"));

			// Down lasts one frame; the release shows as up for one frame.
			PlayerLoop.Step();
			// Still held, so only the held reads stay true.
			Assert.Equal(new[] { true, false, false, true, false, false, true, false, false }, System.Array.ConvertAll(reads, n => read(n)));
			UnityEngine.Input.SetKey("space", false);
			UnityEngine.Input.SetButton("Jump", false);
			UnityEngine.Input.SetMouseButton(1, false);
			PlayerLoop.Step();
			// Release frame: only the up reads are true.
			Assert.Equal(new[] { false, false, true, false, false, true, false, false, true }, System.Array.ConvertAll(reads, n => read(n)));
			PlayerLoop.Step();
			// The frame after release has nothing true.
			Assert.DoesNotContain(true, System.Array.ConvertAll(reads, n => read(n)));
		}

		[Fact]
		public void ResetInputAxisZeroesAxesAndKeysForTheRestOfTheFrame()
		{
			AssetBuilder asset = new AssetBuilder("Reset");
			State idle = asset.State("Idle");
			// ResetInputAxis is added ahead of the reads, so they see zeroes on the frame it runs.
			Add<In.ResetInputAxis>(asset, idle);
			Add<In.GetAxis>(asset, idle, "axisName", (StringParameter)"Vertical", "everyFrame", true, "result", Ref<FloatParameter>(asset, "axis", ParameterType.Float));
			Add<In.GetKey>(asset, idle, "keyName", (StringParameter)"w", "everyFrame", true, "result", Ref<BoolParameter>(asset, "key", ParameterType.Bool));
			UnityEngine.Input.SetAxis("Vertical", -1f);
			UnityEngine.Input.SetKey("w", true);

			GameObjectRuntime runner = Spawn(asset.Controller);
			// The first frame reads 0 and false despite the held input.
			Assert.Equal(0f, runner.GetFloat("axis"));
			Assert.False(runner.GetBool("key"));

			PlayerLoop.Step();
			// The reset lasts only that frame: with no everyFrame set, the next step reads the
			// real values.
			Assert.Equal(-1f, runner.GetFloat("axis"));
			Assert.True(runner.GetBool("key"));
		}

		[Fact]
		public void InputConditionsFollowKeysButtonsAndMouseButtonsDownHeldAndUp()
		{
			AssetBuilder asset = new AssetBuilder("Conditions");
			// States "0" to "11" form a chain. Each link's condition is met by one host frame
			// below.
			State[] states = new State[12];
			for (int i = 0; i < states.Length; i++) states[i] = asset.State(i.ToString());
			State wrong = asset.State("Wrong");
			// Checked first, so a down or up that lasted past its frame would lead astray.
			When<IsIn.IsKeyDown>(asset, states[1], wrong, "keyName", (StringParameter)"a");
			When<IsIn.IsKeyUp>(asset, states[3], wrong, "keyName", (StringParameter)"a");
			When<IsIn.IsMouseButtonUp>(asset, states[9], wrong, "index", (IntParameter)0);

			// The chain tests key down, held and up, then the same for a button and mouse button
			// 0, then any key down and held.
			When<IsIn.IsKeyDown>(asset, states[0], states[1], "keyName", (StringParameter)"a");
			When<IsIn.IsKeyHeldDown>(asset, states[1], states[2], "keyName", (StringParameter)"a");
			When<IsIn.IsKeyUp>(asset, states[2], states[3], "keyName", (StringParameter)"a");
			When<IsIn.IsButtonDown>(asset, states[3], states[4], "buttonName", (StringParameter)"Fire1");
			When<IsIn.IsButtonHeldDown>(asset, states[4], states[5], "buttonName", (StringParameter)"Fire1");
			When<IsIn.IsButtonUp>(asset, states[5], states[6], "buttonName", (StringParameter)"Fire1");
			When<IsIn.IsMouseButtonDown>(asset, states[6], states[7], "button", (IntParameter)0);
			When<IsIn.IsMouseButtonHeldDown>(asset, states[7], states[8], "index", (IntParameter)0);
			When<IsIn.IsMouseButtonUp>(asset, states[8], states[9], "index", (IntParameter)0);
			When<IsIn.IsAnyKeyDown>(asset, states[9], states[10]);
			When<IsIn.IsAnyKeyHeldDown>(asset, states[10], states[11]);

			GameObjectRuntime runner = Spawn(asset.Controller);
			// One host action per step, where null means the input just stays as it was. Trace:
			// pressing a moves "0" to "1". The next null frame keeps a held, so the IsKeyDown link
			// to Wrong must be false and IsKeyHeldDown moves on to "2".
			System.Action[] host =
			{
				() => UnityEngine.Input.SetKey("a", true), null, () => UnityEngine.Input.SetKey("a", false),
				() => UnityEngine.Input.SetButton("Fire1", true), null, () => UnityEngine.Input.SetButton("Fire1", false),
				() => UnityEngine.Input.SetMouseButton(0, true), null, () => UnityEngine.Input.SetMouseButton(0, false),
				() => UnityEngine.Input.SetKey("b", true), null
			};
			// Without input the first step stays at "0".
			PlayerLoop.Step();
			Assert.Equal("0", StateOf(runner));
			for (int i = 0; i < host.Length; i++)
			{
				if (host[i] != null) host[i]();
				PlayerLoop.Step();
				// Each step must advance exactly one state.
				Assert.Equal((i + 1).ToString(), StateOf(runner));
			}
		}

		[Fact]
		public void PointerPositionAndDeltaComeFromTheInputModulesLastPointerEvent()
		{
			AssetBuilder asset = new AssetBuilder("Pointer");
			State idle = asset.State("Idle");
			Add<In.GetPointerInputPosition>(asset, idle, "position", Ref<Vector3Parameter>(asset, "position", ParameterType.Vector3),
				"surface", Ref<GameObjectParameter>(asset, "surface", ParameterType.GameObject));
			Add<In.GetPointerInputPositionDelta>(asset, idle, "result", Ref<Vector2Parameter>(asset, "delta", ParameterType.Vector2));
			GameObject eventSystem = new GameObject("EventSystem");
			eventSystem.AddComponent<EventSystem>();
			AdvancedInputModule module = eventSystem.AddComponent<AdvancedInputModule>();
			GameObject panel = new GameObject("Panel");
			panel.AddComponent<RectTransform>();
			// The panel's z is asserted as the z of the reported position.
			panel.transform.position = new Vector3(0f, 0f, 5f);

			// Mouse at (100, 50) on spawn, then at (160, 80): a move of (60, 30) pixels.
			UnityEngine.Input.mousePosition = new Vector3(100f, 50f, 0f);
			// Spawned without playing, so the actions first run after the module has seen the
			// move.
			GameObjectRuntime runner = Spawn(asset.Controller, false);
			UnityEngine.Input.mousePosition = new Vector3(160f, 80f, 0f);
			PlayerLoop.Step();
			// The host's part stands in for the UI raycaster: the panel of an overlay canvas is under the mouse.
			module.GetLastPointerEventDataPublic(-1).pointerEnter = panel;
			// Playing now runs the actions against the module's last pointer event for id -1.
			runner.Play();

			Assert.Equal(new Vector3(160f, 80f, 5f), runner.GetVector3("position"));
			Assert.Same(panel, runner.GetObject("surface"));
			// The delta is the pixel move divided by 1920 and 1080.
			Assert.Equal(new Vector2(60f / 1920f, 30f / 1080f), runner.GetVector2("delta"));
		}

		[Fact]
		public void PanAndPinchActionsWriteTheirDeltasUntilTheFingersLift()
		{
			AssetBuilder asset = new AssetBuilder("Gestures");
			State idle = asset.State("Idle");
			Add<Gesture.GetPanGesture>(asset, idle, "deltaTranslation", Ref<Vector2Parameter>(asset, "pan", ParameterType.Vector2));
			Add<Gesture.GetPinchGesture>(asset, idle, "deltaScale", Ref<FloatParameter>(asset, "pinch", ParameterType.Float));
			GameObjectRuntime runner = Spawn(asset.Controller);

			// Two fingers 100 px apart.
			UnityEngine.Input.touches = new[] { Finger(0, TouchPhase.Began, 100f, 100f), Finger(1, TouchPhase.Began, 200f, 100f) };
			PlayerLoop.Step();
			// Finger 0 moves by (−10, 10) and finger 1 by (30, 10). The mean gives the pan (10,
			// 10). The gap grows from 100 to 140, so the pinch delta is (140 − 100) / 100 = 0.4.
			UnityEngine.Input.touches = new[] { Finger(0, TouchPhase.Moved, 90f, 110f), Finger(1, TouchPhase.Moved, 230f, 110f) };
			PlayerLoop.Step();
			Assert.Equal(new Vector2(10f, 10f), runner.GetVector2("pan"));
			Assert.Equal(0.4f, runner.GetFloat("pinch"), 4);

			// When both fingers end, the actions write zero deltas.
			UnityEngine.Input.touches = new[] { Finger(0, TouchPhase.Ended, 90f, 110f), Finger(1, TouchPhase.Ended, 230f, 110f) };
			PlayerLoop.Step();
			Assert.Equal(Vector2.zero, runner.GetVector2("pan"));
			Assert.Equal(0f, runner.GetFloat("pinch"));
		}

		[Fact]
		public void TapAndSwipeConditionsFireOnTheirOwnGestureOnly()
		{
			AssetBuilder asset = new AssetBuilder("Gestures");
			State idle = asset.State("Idle");
			When<IsGesture.TapGesture>(asset, idle, asset.State("Tapped"));
			When<IsGesture.SwipeGesture>(asset, idle, asset.State("Swiped"));
			GameObjectRuntime runner = Spawn(asset.Controller);

			// A 60 px stroke to the right with 20 px downward reads as a swipe, not a tap.
			Stroke(new Vector2(100f, 100f), new Vector2(130f, 90f), new Vector2(160f, 80f));
			Assert.Equal("Swiped", StateOf(runner));

			runner.Play("Idle");
			// A move of about 2 px reads as a tap.
			Stroke(new Vector2(100f, 100f), new Vector2(102f, 101f));
			Assert.Equal("Tapped", StateOf(runner));
		}

		[Fact]
		public void ATapBehindAFalseConditionDoesNotFireLater()
		{
			AssetBuilder asset = new AssetBuilder("Armed");
			SerializedParameter armed = asset.Parameter("armed", ParameterType.Bool);
			State idle = asset.State("Idle");
			// One transition with two conditions: the armed bool and the tap.
			Transition tap = asset.Transition(idle, asset.State("Tapped"));
			AssetBuilder.Set(asset.Condition<elbeRo.StateMachine.Conditions.Parameter.CompareBool>(tap), "parameter", AssetBuilder.Ref<BoolParameter>(armed));
			asset.Condition<IsGesture.TapGesture>(tap);
			GameObjectRuntime runner = Spawn(asset.Controller);

			// The tap happens while armed is false.
			Stroke(new Vector2(100f, 100f), new Vector2(100f, 100f));
			runner.SetBool("armed", true);
			// After arming, 60 more frames pass with no transition, so the earlier tap is not held
			// over.
			PlayerLoop.Step(60);
			Assert.Equal("Idle", StateOf(runner));

			// A fresh tap while armed fires.
			Stroke(new Vector2(100f, 100f), new Vector2(100f, 100f));
			Assert.Equal("Tapped", StateOf(runner));
		}

		[Fact]
		public void SwipeNeedsItsDirectionTheMinimumDistanceAndLittleVariance()
		{
			AssetBuilder asset = new AssetBuilder("Swipe");
			State idle = asset.State("Idle");
			// The direction is a flags value, so Right and Up are both accepted.
			When<IsGesture.SwipeGesture>(asset, idle, asset.State("Swiped"), "swipeDirection", TKSwipeDirection.Right | TKSwipeDirection.Up);
			GameObjectRuntime runner = Spawn(asset.Controller);

			Stroke(new Vector2(200f, 100f), new Vector2(140f, 100f));   // left
			Stroke(new Vector2(200f, 100f), new Vector2(200f, 40f));    // down
			Stroke(new Vector2(200f, 100f), new Vector2(230f, 100f));   // right, shorter than 40
			Stroke(new Vector2(200f, 100f), new Vector2(260f, 140f));   // right, 40 across
			// None of the four strokes above may lead to Swiped.
			Assert.Equal("Idle", StateOf(runner));

			Stroke(new Vector2(200f, 100f), new Vector2(220f, 160f));   // up, 20 across
			// 60 px up with 20 px sideways passes.
			Assert.Equal("Swiped", StateOf(runner));
		}

		[Fact]
		public void TapMustLiftWithinItsDuration()
		{
			AssetBuilder asset = new AssetBuilder("Tap");
			State idle = asset.State("Idle");
			// A tap must lift within 0.25 s.
			When<IsGesture.TapGesture>(asset, idle, asset.State("Tapped"), "maxDurationForTapConsideration", 0.25f);
			GameObjectRuntime runner = Spawn(asset.Controller);

			// 17 frames of 1/60 s is about 0.28 s, past the limit.
			Vector2[] slow = new Vector2[18];   // 17 frames of 1/60 s down
			for (int i = 0; i < slow.Length; i++) slow[i] = new Vector2(50f, 50f);
			Stroke(slow);
			Assert.Equal("Idle", StateOf(runner));

			// Three points are down for two frames, about 0.03 s.
			Stroke(new Vector2(50f, 50f), new Vector2(50f, 50f), new Vector2(50f, 50f));
			Assert.Equal("Tapped", StateOf(runner));
		}

		[Fact]
		public void InputHelperEmulatesTouchesWithTheMouseButtons()
		{
			// Unity resets the scripts' static state on entering play mode, so InputHelper's end-of-frame sampling starts anew.
			typeof(InputHelper).TypeInitializer.Invoke(null, null);
			AssetBuilder asset = new AssetBuilder("Touch");
			State idle = asset.State("Idle");
			Add<In.GetTouch>(asset, idle, "fingerId", (IntParameter)0, "everyFrame", true,
				"position", Ref<Vector2Parameter>(asset, "position", ParameterType.Vector2),
				"deltaPosition", Ref<Vector2Parameter>(asset, "delta", ParameterType.Vector2),
				"tapCount", Ref<IntParameter>(asset, "taps", ParameterType.Int),
				"phase", Ref<IntParameter>(asset, "phase", ParameterType.Int));
			Add<In.GetTouchCount>(asset, idle, "everyFrame", true, "touchCount", Ref<IntParameter>(asset, "count", ParameterType.Int));
			IntParameter finger = Ref<IntParameter>(asset, "finger", ParameterType.Int);
			// Default 1, so the second GetTouch reads finger 1.
			finger.Parameter.DefaultIntValue = 1;
			Add<In.GetTouch>(asset, idle, "fingerId", finger, "everyFrame", true, "phase", Ref<IntParameter>(asset, "phase1", ParameterType.Int));

			UnityEngine.Input.mousePosition = new Vector3(100f, 50f, 0f);
			// Mouse button 0 held stands for finger 0 at the mouse position.
			UnityEngine.Input.SetMouseButton(0, true);
			GameObjectRuntime runner = Spawn(asset.Controller);
			System.Func<TouchPhase> phase = () => (TouchPhase)runner.GetInt("phase");
			Assert.Equal(TouchPhase.Began, phase());
			Assert.Equal(new Vector2(100f, 50f), runner.GetVector2("position"));
			// The first frame reads as Began with a tap count of 1.
			Assert.Equal(1, runner.GetInt("taps"));

			UnityEngine.Input.mousePosition = new Vector3(110f, 50f, 0f);
			PlayerLoop.Step();
			Assert.Equal(TouchPhase.Moved, phase());
			// A 10 px mouse move shows as Moved with delta (10, 0).
			Assert.Equal(new Vector2(10f, 0f), runner.GetVector2("delta"));

			UnityEngine.Input.SetMouseButton(1, true);
			PlayerLoop.Step();
			// Button 1 adds a second touch. Finger 0 did not move, so it reads Stationary.
			Assert.Equal(TouchPhase.Stationary, phase());
			Assert.Equal(2, runner.GetInt("count"));

			UnityEngine.Input.SetMouseButton(0, false);
			UnityEngine.Input.SetMouseButton(1, false);
			PlayerLoop.Step();
			// Both released: finger 0 reads Ended and the count is 0.
			Assert.Equal(TouchPhase.Ended, phase());
			Assert.Equal(0, runner.GetInt("count"));

			// No button and no touch: an ended touch that was never tapped.
			PlayerLoop.Step();
			Assert.Equal(TouchPhase.Ended, phase());
			Assert.Equal(0, runner.GetInt("taps"));

			// The finger 1 action still reads finger 1 when its button goes down again.
			UnityEngine.Input.SetMouseButton(1, true);
			PlayerLoop.Step();
			// Finger 1's action sees Began when its button goes down again.
			Assert.Equal(TouchPhase.Began, (TouchPhase)runner.GetInt("phase1"));
		}

		[Fact]
		public void AdvancedEventSystemScalesTheDragThresholdWithTheScreenDpi()
		{
			Screen.dpi = 326f;
			EventSystem eventSystem = new GameObject("EventSystem").AddComponent<AdvancedEventSystem>();
			// At 326 dpi the threshold is asserted as 26 pixels.
			Assert.Equal(26, eventSystem.pixelDragThreshold);
		}
	}
}
