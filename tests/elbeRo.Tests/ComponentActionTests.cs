/*
 * Checks state-machine actions and conditions that work on a Transform, on a MonoBehaviour's
 * invokes and enabled flag, and on a Collider. Each test configures actions on named states
 * through AssetBuilder, points their fields at parameters, spawns the runtime, enters a state with
 * Play and reads results back from parameters or the scene. Results can be read straight after
 * Play, while transitions between states only show after the player loop steps.
 */
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine.Actions.Collider;
using elbeRo.StateMachine.Actions.MonoBehaviour;
using elbeRo.StateMachine.Actions.Transform;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;
using static elbeRo.Tests.GameObjectActionTests;
using ColliderIsEnabled = elbeRo.StateMachine.Conditions.Collider.IsEnabled;
using IsEnabled = elbeRo.StateMachine.Conditions.MonoBehaviour.IsEnabled;
using IsInvoking = elbeRo.StateMachine.Conditions.MonoBehaviour.IsInvoking;
using IsTrigger = elbeRo.StateMachine.Conditions.Collider.IsTrigger;

namespace elbeRo.Tests
{
	public class ComponentActionTests : EngineTest
	{
		/// <summary>
		/// Compares vectors by distance within 1e-4, since rotations leave float error in the
		/// components.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + " but was " + actual);
		}

		/// <summary>
		/// Forwards to AssetBuilder.Set and returns the same object, so several fields can be set
		/// in one nested call.
		/// </summary>
		static T Set<T>(T action, string field, object value)
		{
			return AssetBuilder.Set(action, field, value);
		}

		[Fact]
		public void TransformActionsMoveTurnReparentAndConvert()
		{
			AssetBuilder asset = new AssetBuilder("Transform");
			SerializedParameter self = Self(asset);
			SerializedParameter bases = asset.Parameter("base", ParameterType.GameObject);
			SerializedParameter position = asset.Parameter("position", ParameterType.Vector3);
			SerializedParameter parent = asset.Parameter("parent", ParameterType.Object);
			SerializedParameter root = asset.Parameter("root", ParameterType.Object);
			SerializedParameter count = asset.Parameter("count", ParameterType.Int);
			SerializedParameter point = asset.Parameter("point", ParameterType.Vector3);
			SerializedParameter direction = asset.Parameter("direction", ParameterType.Vector3);
			SerializedParameter euler = asset.Parameter("euler", ParameterType.Vector3);
			SerializedParameter forward = asset.Parameter("forward", ParameterType.Vector3);
			asset.State("Idle");
			State act = asset.State("Act");
			// With worldPositionStays off, the runner keeps its local values under Base at
			// (10,0,0), so the local moves below are relative to Base; Base ends with two
			// children, Sibling and the runner.
			Set(Set(On(asset.Action<SetParent>(act), self), "gameObjectParent", AssetBuilder.Ref<GameObjectParameter>(bases)), "worldPositionStays", false);
			Set(On(asset.Action<SetLocalPosition>(act), self), "localPosition", (Vector3Parameter)new Vector3(0, 0, 2));
			Set(On(asset.Action<SetLocalEulerAngles>(act), self), "localEulerAngles", (Vector3Parameter)new Vector3(0, 90, 0));
			Set(On(asset.Action<Translate>(act), self), "translation", (Vector3Parameter)new Vector3(0, 0, 1));
			Result<GetPosition, Vector3Parameter>(On(asset.Action<GetPosition>(act), self), position);
			Result<GetParent, ObjectParameter>(On(asset.Action<GetParent>(act), self), parent);
			Result<GetRoot, ObjectParameter>(On(asset.Action<GetRoot>(act), self), root);
			On(asset.Action<SetAsFirstSibling>(act), self);
			Result<GetChildCount, IntParameter>(On(asset.Action<GetChildCount>(act), bases), count);
			// The expected values rely on the actions running in the order added: this point is
			// converted while the runner faces +x at (11,0,2), giving (12,0,2), and only
			// afterwards does Rotate add 90 degrees to make the yaw 180.
			Set(Result<TransformPoint, Vector3Parameter>(On(asset.Action<TransformPoint>(act), self), point), "point", (Vector3Parameter)new Vector3(0, 0, 1));
			Set(Result<InverseTransformDirection, Vector3Parameter>(On(asset.Action<InverseTransformDirection>(act), self), direction), "direction", (Vector3Parameter)new Vector3(1, 0, 0));
			Set(On(asset.Action<Rotate>(act), self), "eulerAngles", (Vector3Parameter)new Vector3(0, 90, 0));
			Result<GetEulerAngles, Vector3Parameter>(On(asset.Action<GetEulerAngles>(act), self), euler);
			// LookAt from (11,0,2) to (11,3,5) aims along (0,3,3), whose unit vector is (0, sqrt
			// 0.5, sqrt 0.5).
			Set(On(asset.Action<LookAt>(act), self), "target", (Vector3Parameter)new Vector3(11, 3, 5));
			Result<GetForward, Vector3Parameter>(On(asset.Action<GetForward>(act), self), forward);

			GameObjectRuntime runner = Spawn(asset.Controller);
			GameObject baseObject = new GameObject("Base");
			baseObject.transform.position = new Vector3(10, 0, 0);
			new GameObject("Sibling").transform.SetParent(baseObject.transform);
			runner.SetObject("base", baseObject);
			runner.Play("Act");

			// Local (0,0,2), turned to face +x, then one step forward: world (11,0,2).
			Near(new Vector3(11, 0, 2), runner.GetVector3("position"));
			Assert.Same(baseObject.transform, runner.GetObject("parent"));
			Assert.Same(baseObject.transform, runner.GetObject("root"));
			// SetAsFirstSibling moved the runner ahead of Sibling, which had been added to Base
			// first.
			Assert.Equal(0, runner.transform.GetSiblingIndex());
			Assert.Equal(2, runner.GetInt("count"));
			Near(new Vector3(12, 0, 2), runner.GetVector3("point"));
			// After the 90-degree turn, world +x is the runner's local forward, so it maps to
			// local (0,0,1).
			Near(new Vector3(0, 0, 1), runner.GetVector3("direction"));
			Near(new Vector3(0, 180, 0), runner.GetVector3("euler"));
			Near(new Vector3(0, Mathf.Sqrt(0.5f), Mathf.Sqrt(0.5f)), runner.GetVector3("forward"));
		}

		[Fact]
		public void MonoBehaviourInvokeRepeatCancelAndEnable()
		{
			// Receiver.Log is static and shared across tests, so it is cleared first.
			Receiver.Log.Clear();
			AssetBuilder asset = new AssetBuilder("Invokes");
			SerializedParameter behaviour = asset.Parameter("behaviour", ParameterType.Object);
			asset.State("Idle");
			State repeat = asset.State("Repeat");
			State cancel = asset.State("Cancel");
			State disable = asset.State("Disable");
			State quiet = asset.State("Quiet");
			State off = asset.State("Off");
			// Points the action's target field, monoBehaviour unless another name is given, at the
			// behaviour parameter.
			void Target<T>(T action, string name = "monoBehaviour") => Set(action, name, AssetBuilder.Ref<ObjectParameter>(behaviour));
			InvokeRepeating repeating = asset.Action<InvokeRepeating>(repeat);
			// Repeats Tick with no delay, every 0.05 seconds.
			Target(Set(Set(Set(repeating, "methodName", "Tick"), "time", (FloatParameter)0f), "repeatRate", (FloatParameter)0.05f));
			Target(Set(asset.Action<CancelInvoke>(cancel), "methodName", "Tick"));
			Target(Set(Set(asset.Action<Invoke>(quiet), "methodName", "Tick"), "time", (FloatParameter)1f));
			Target(asset.Action<CancelAllInvokes>(off));
			Target(asset.Action<Enable>(disable));
			// Cancel leaves for Quiet once the IsInvoking check comes out false; Disable leaves
			// for Off once the behaviour is no longer enabled.
			Target(Set(asset.Condition<IsInvoking>(asset.Transition(cancel, quiet)), "isEnabled", false), "monoBheaviour");
			Target(Set(asset.Condition<IsEnabled>(asset.Transition(disable, off)), "isEnabled", false), "monoBheaviour");

			GameObjectRuntime runner = Spawn(asset.Controller);
			Receiver receiver = new GameObject("Clock").AddComponent<Receiver>();
			runner.SetObject("behaviour", receiver);
			runner.Play("Repeat");
			PlayerLoop.Step(7);
			Assert.True(Receiver.Log.Count >= 2);
			Assert.True(receiver.IsInvoking("Tick"));

			runner.Play("Cancel");
			int ticks = Receiver.Log.Count;
			// No Tick is logged after CancelInvoke, and the condition moves the machine to Quiet,
			// whose one-second Invoke makes the behaviour invoking again.
			PlayerLoop.Step(2);
			Assert.Equal(ticks, Receiver.Log.Count);
			Assert.Equal("Quiet", runner.Runtime.State.UniqueName);
			Assert.True(receiver.IsInvoking());

			// The Disable state's action leaves the receiver disabled at once; Off, reached after
			// a step, runs CancelAllInvokes and drops Quiet's pending Invoke.
			runner.Play("Disable");
			Assert.False(receiver.enabled);
			PlayerLoop.Step();
			Assert.Equal("Off", runner.Runtime.State.UniqueName);
			Assert.False(receiver.IsInvoking());
		}

		[Fact]
		public void ColliderToggleAndConditions()
		{
			AssetBuilder asset = new AssetBuilder("Collider");
			SerializedParameter collider = asset.Parameter("collider", ParameterType.Object);
			asset.State("Idle");
			State toggle = asset.State("Toggle");
			State disabled = asset.State("Disabled");
			State trigger = asset.State("Trigger");
			// ToggleCollider flips the sphere's enabled flag, so a freshly added, enabled collider
			// ends disabled.
			Set(asset.Action<ToggleCollider>(toggle), "colliderParameter", AssetBuilder.Ref<ObjectParameter>(collider));
			Set(Set(asset.Condition<ColliderIsEnabled>(asset.Transition(toggle, disabled)), "isEnabled", false), "collider", AssetBuilder.Ref<ObjectParameter>(collider));
			Set(asset.Condition<IsTrigger>(asset.Transition(disabled, trigger)), "collider", AssetBuilder.Ref<ObjectParameter>(collider));

			GameObjectRuntime runner = Spawn(asset.Controller);
			SphereCollider sphere = new GameObject("Ball").AddComponent<SphereCollider>();
			runner.SetObject("collider", sphere);
			runner.Play("Toggle");
			Assert.False(sphere.enabled);
			PlayerLoop.Step(2);
			Assert.Equal("Disabled", runner.Runtime.State.UniqueName);
			// The IsTrigger condition, left at its defaults, passes once the sphere becomes a
			// trigger.
			sphere.isTrigger = true;
			PlayerLoop.Step();
			Assert.Equal("Trigger", runner.Runtime.State.UniqueName);
		}
	}
}
