/*
 * Checks how the GameObject state machine runtime moves between states and keeps its parameters.
 * Each test describes a controller with AssetBuilder, using parameters, states, transitions with
 * trigger or bool conditions, sub-machines and actions. It spawns the controller with Spawn and
 * then drives it with Play, Pause, Continue, Stop, the Set methods and PlayerLoop.Step.
 * Condition-driven transitions are asserted only after a Step, while Spawn, Play and SetController
 * change state and run enter actions at once. Further tests cover lookup by name or hash, logging
 * of unset parameters and per-object overrides.
 */
using System.Collections.Generic;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.GameObjectStateMachine.Transitions;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Parameter;
using elbeRo.StateMachine.Conditions.Parameter;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class StateMachineTests : EngineTest
	{
		static void OnTrigger(AssetBuilder asset, Transition transition, SerializedParameter trigger)
		{
			// The transition then passes while the trigger is set, and the tests show the trigger
			// is cleared once the transition fires.
			AssetBuilder.Set(asset.Condition<TriggerCondition>(transition), "parameter", AssetBuilder.Ref<TriggerParameter>(trigger));
		}

		static void WhenBool(AssetBuilder asset, Transition transition, SerializedParameter flag)
		{
			// Only the parameter is set, and the tests rely on the condition passing while the
			// flag is true.
			AssetBuilder.Set(asset.Condition<CompareBool>(transition), "parameter", AssetBuilder.Ref<BoolParameter>(flag));
		}

		[Fact]
		public void RunsOnAGameObject_PlayPauseContinueStopAndEvents()
		{
			// A second controller, swapped onto the same runner at the end.
			AssetBuilder other = new AssetBuilder("Other");
			other.State("Start");
			AssetBuilder asset = new AssetBuilder("Runner");
			SerializedParameter go = asset.Parameter("go", ParameterType.Trigger);
			State idle = asset.State("Idle");
			State walk = asset.State("Walk");
			OnTrigger(asset, asset.Transition(walk, idle), go);

			// The runner starts in Idle, the first state added.
			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal("Idle", runner.Runtime.State.UniqueName);
			List<string> events = new List<string>();
			runner.Runtime.OnStateExit += (r, from, to) => events.Add("exit " + from.UniqueName);
			runner.Runtime.OnStateEnter += (r, from, to) => events.Add("enter " + to.UniqueName);

			runner.Play("Walk");
			// Play raises the old state's exit before the new state's enter.
			Assert.Equal(new[] { "exit Idle", "enter Walk" }, events);

			runner.Pause();
			runner.SetTrigger("go");
			PlayerLoop.Step();
			// While paused, the trigger is set but a frame takes no transition.
			Assert.Equal("Walk", runner.Runtime.State.UniqueName);
			runner.Continue();
			PlayerLoop.Step();
			// After Continue, the trigger that is still set fires on the next frame.
			Assert.Equal("Idle", runner.Runtime.State.UniqueName);

			runner.Stop();
			Assert.Null(runner.Runtime.State);
			// Stop leaves no current state and the runtime not running.
			Assert.False(runner.Runtime.IsRunning);

			runner.SetController(other.Controller);
			// The new controller starts at once in its first state, and Self is bound to the
			// runner's object.
			Assert.Equal("Start", runner.Runtime.State.UniqueName);
			Assert.Same(runner.gameObject, runner.GetObject("Self"));
		}

		[Fact]
		public void EntryAnyStateAndNestedStateMachineTransitions()
		{
			AssetBuilder asset = new AssetBuilder("Nested");
			SerializedParameter skipIdle = asset.Parameter("skipIdle", ParameterType.Bool);
			SerializedParameter dive = asset.Parameter("dive", ParameterType.Trigger);
			SerializedParameter deep = asset.Parameter("deep", ParameterType.Bool);
			SerializedParameter reset = asset.Parameter("reset", ParameterType.Trigger);
			// skipIdle defaults to true, so the root's entry transition goes to Walk at spawn
			// instead of Idle.
			skipIdle.DefaultBoolValue = true;
			State idle = asset.State("Idle");
			State walk = asset.State("Walk");
			WhenBool(asset, asset.Entry(asset.Root, walk), skipIdle);
			elbeRo.GameObjectStateMachine.StateMachine sub = asset.Machine("Sub");
			State first = asset.State("First", sub);
			State second = asset.State("Second", sub);
			WhenBool(asset, asset.Entry(sub, second), deep);
			// This transition leads to the sub-machine itself, with no target state, so it enters
			// through the sub-machine's entry.
			OnTrigger(asset, asset.Transition(walk, null, sub), dive);
			// From any state inside Sub, reset leads back to Idle in the root.
			OnTrigger(asset, asset.AnyState(sub, idle), reset);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal("Walk", runner.Runtime.State.UniqueName);
			runner.SetTrigger("dive");
			PlayerLoop.Step();
			// deep is false, so the sub-machine's entry transition does not pass and it starts at
			// First.
			Assert.Equal("First", runner.Runtime.State.UniqueName);

			runner.SetTrigger("reset");
			PlayerLoop.Step();
			Assert.Equal("Idle", runner.Runtime.State.UniqueName);
			// The trigger was consumed by the transition.
			Assert.False(runner.GetBool("reset"));

			runner.Play("Walk");
			runner.SetBool("deep", true);
			runner.SetTrigger("dive");
			PlayerLoop.Step();
			// With deep true, the entry transition into Second passes.
			Assert.Equal("Second", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void FirstValidUnmutedTransitionWinsAndTriggersResetOnTransition()
		{
			AssetBuilder asset = new AssetBuilder("Order");
			SerializedParameter go = asset.Parameter("go", ParameterType.Trigger);
			State idle = asset.State("Idle");
			State muted = asset.State("Muted");
			State first = asset.State("First");
			State second = asset.State("Second");
			// This transition has no condition but is muted, so it is never taken.
			AssetBuilder.Set(asset.Transition(idle, muted), "mute", true);
			OnTrigger(asset, asset.Transition(idle, first), go);
			// Both transitions pass on go, and the one added first wins.
			OnTrigger(asset, asset.Transition(idle, second), go);
			OnTrigger(asset, asset.Transition(first, idle), go);

			GameObjectRuntime runner = Spawn(asset.Controller);
			runner.SetTrigger("go");
			PlayerLoop.Step();
			Assert.Equal("First", runner.Runtime.State.UniqueName);
			Assert.False(runner.GetBool("go"));
			// The transition reset the trigger, so First's own transition back to Idle on go does
			// not fire.
			PlayerLoop.Step();
			Assert.Equal("First", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void ParametersByNameAndIdOfEveryType()
		{
			AssetBuilder asset = new AssetBuilder("Parameters");
			// One parameter per ParameterType, named after the value, so that each Set and Get
			// below can find it.
			foreach (ParameterType type in System.Enum.GetValues(typeof(ParameterType)))
			{
				asset.Parameter(type.ToString(), type);
			}
			asset.State("Idle");
			// Unset object and instance parameters print as "null".
			Assert.Equal("null", asset.Controller.GetParameter("Instance").ToString());
			Assert.Equal("null", ((GameObjectParameter)(GameObject)null).ToString());
			Assert.Equal("null", new InstanceParameter().ToString());
			GameObjectRuntime runner = Spawn(asset.Controller);
			GameObject target = new GameObject("Target");
			object instance = new List<int>();

			runner.SetBool("Bool", true);
			// Setting by Animator.StringToHash of the name and reading by name, or the other way
			// round, shows that both reach the same parameter.
			runner.SetInt(Animator.StringToHash("Int"), 7);
			runner.SetFloat("Float", 1.5f);
			runner.SetString(Animator.StringToHash("String"), "text");
			runner.SetVector2("Vector2", new Vector2(1, 2));
			runner.SetVector3(Animator.StringToHash("Vector3"), new Vector3(1, 2, 3));
			runner.SetQuaternion("Quaternion", Quaternion.Euler(0, 90, 0));
			runner.SetColor(Animator.StringToHash("Color"), Color.red);
			runner.SetObject("Object", target);
			runner.SetInstance(Animator.StringToHash("Instance"), instance);
			runner.SetTrigger(Animator.StringToHash("Trigger"));

			Assert.True(runner.GetBool(Animator.StringToHash("Bool")));
			Assert.Equal(7, runner.GetInt("Int"));
			Assert.Equal(1.5f, runner.GetFloat(Animator.StringToHash("Float")));
			Assert.Equal("text", runner.GetString("String"));
			Assert.Equal(new Vector2(1, 2), runner.GetVector2(Animator.StringToHash("Vector2")));
			Assert.Equal(new Vector3(1, 2, 3), runner.GetVector3("Vector3"));
			Assert.Equal(Quaternion.Euler(0, 90, 0), runner.GetQuaternion(Animator.StringToHash("Quaternion")));
			Assert.Equal(Color.red, runner.GetColor("Color"));
			Assert.Same(target, runner.GetObject(Animator.StringToHash("Object")));
			Assert.Same(instance, runner.GetInstance("Instance"));
			// A trigger reads as a true bool until something consumes it.
			Assert.True(runner.GetBool("Trigger"));
			Assert.True(runner.HasParameter(Animator.StringToHash("Color")));
			Assert.False(runner.HasParameter("Missing"));
		}

		[Fact]
		public void LogActionWritesUnsetObjectAndInstanceParameters()
		{
			AssetBuilder asset = new AssetBuilder("Log");
			SerializedParameter target = asset.Parameter("target", ParameterType.GameObject);
			SerializedParameter data = asset.Parameter("data", ParameterType.Instance);
			elbeRo.StateMachine.Actions.Debugging.Log log = asset.Action<elbeRo.StateMachine.Actions.Debugging.Log>(asset.State("Idle"));
			AssetBuilder.Set(log, "logType", LogType.Log);
			AssetBuilder.Set(log, "message", "target {0}, data {1}");
			// Both referenced parameters are still unset when the log runs.
			AssetBuilder.Set(log, "objects", new AbstractParameter[] { AssetBuilder.Ref<GameObjectParameter>(target), AssetBuilder.Ref<InstanceParameter>(data) });
			List<string> logs = new List<string>();
			Application.LogCallback listener = (condition, stackTrace, type) => logs.Add(condition);
			// The listener is attached only around Spawn and removed in finally, so a failing
			// Spawn does not leave it registered.
			Application.logMessageReceived += listener;
			try
			{
				Spawn(asset.Controller);
			}
			finally
			{
				Application.logMessageReceived -= listener;
			}
			// The Log action ran on entering Idle during Spawn and wrote both unset values as
			// null.
			Assert.Equal(new[] { "target null, data null" }, logs);
		}

		[Fact]
		public void OverridesAreAppliedAtStartAndEachObjectKeepsItsOwnValues()
		{
			AssetBuilder asset = new AssetBuilder("Overrides");
			SerializedParameter speed = asset.Parameter("speed", ParameterType.Float);
			asset.Parameter("jump", ParameterType.Trigger);
			speed.DefaultFloatValue = 1f;
			asset.State("Idle");

			GameObjectRuntime fast = Spawn(asset.Controller, edit: runtime =>
			{
				// Builds the override list from the controller's parameters; index 0 is Self and
				// index 1 is speed.
				runtime.SyncParameterOverridesFromControllerParameters();
				ParameterOverride speedOverride = runtime.ParameterOverrides[1];
				Assert.Equal(new[] { "Self", "speed" }, new[] { runtime.ParameterOverrides[0].ParameterName, speedOverride.ParameterName });
				speedOverride.Enabled = true;
				// The override is enabled and given 5 inside the edit callback, before the runner
				// starts.
				speedOverride.SetFloat(5f);
			});
			GameObjectRuntime plain = Spawn(asset.Controller);

			Assert.Equal(5f, fast.GetFloat("speed"));
			// The runner without an override gets the default of 1.
			Assert.Equal(1f, plain.GetFloat("speed"));
			plain.SetFloat("speed", 3f);
			// Each runner keeps its own values, so changing plain leaves fast at 5.
			Assert.Equal(5f, fast.GetFloat("speed"));
			// The asset's serialized parameter keeps its default of 1.
			Assert.Equal(1f, speed.FloatValue);
		}

		[Fact]
		public void ParameterActionsWriteOnEnterAndEveryFrame()
		{
			AssetBuilder asset = new AssetBuilder("Actions");
			SerializedParameter count = asset.Parameter("count", ParameterType.Float);
			SerializedParameter label = asset.Parameter("label", ParameterType.String);
			SerializedParameter done = asset.Parameter("done", ParameterType.Trigger);
			SerializedParameter armed = asset.Parameter("armed", ParameterType.Bool);
			// armed defaults to true and is the value SetTrigger reads for done.
			armed.DefaultBoolValue = true;
			State idle = asset.State("Idle");
			State end = asset.State("End");
			SetString setLabel = asset.Action<SetString>(idle);
			AssetBuilder.Set(setLabel, "parameter", AssetBuilder.Ref<StringParameter>(label));
			// SetString runs on entering Idle and sets label to ready.
			AssetBuilder.Set(setLabel, "value", (StringParameter)"ready");
			SetFloat setCount = asset.Action<SetFloat>(idle);
			AssetBuilder.Set(setCount, "parameter", AssetBuilder.Ref<FloatParameter>(count));
			AssetBuilder.Set(setCount, "value", (FloatParameter)4f);
			// everyFrame makes SetFloat write 4 on each frame, so the 0 set below is overwritten
			// on the next Step.
			AssetBuilder.Set(setCount, "everyFrame", true);
			SetTrigger fire = asset.Action<SetTrigger>(end);
			AssetBuilder.Set(fire, "parameter", AssetBuilder.Ref<TriggerParameter>(done));
			AssetBuilder.Set(fire, "value", AssetBuilder.Ref<TriggerParameter>(armed));
			CompareString ready = asset.Condition<CompareString>(asset.Transition(idle, end));
			AssetBuilder.Set(ready, "parameterA", AssetBuilder.Ref<StringParameter>(label));
			AssetBuilder.Set(ready, "parameterB", (StringParameter)"go");
			// The transition from Idle to End passes when label equals go.
			AssetBuilder.Set(ready, "comparer", Comparer.Equal);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal("ready", runner.GetString("label"));
			runner.SetFloat("count", 0f);
			PlayerLoop.Step();
			Assert.Equal(4f, runner.GetFloat("count"));
			Assert.Equal("Idle", runner.Runtime.State.UniqueName);

			runner.SetString("label", "go");
			PlayerLoop.Step();
			Assert.Equal("End", runner.Runtime.State.UniqueName);
			// Entering End ran SetTrigger, which set done from armed.
			Assert.True(runner.GetBool("done"));
		}
	}
}
