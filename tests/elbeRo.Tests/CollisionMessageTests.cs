/*
 * Drives a GameObjectRuntime state machine with physics messages sent straight to its GameObject,
 * in 3D and 2D, and checks the ColliderEventListener beneath them. Each test builds an asset whose
 * states hold message actions, which copy the message argument into a parameter, and message
 * conditions on transitions. It then spawns the asset, sends messages with SendMessage and steps
 * the player loop before reading parameters or the current state. The listener test checks the
 * per-GameObject listener lookup and how the Interactable flag on the object or an ancestor
 * silences it.
 */
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.Physics;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;
using Actions = elbeRo.StateMachine.Actions.GameObject.Messages;
using Conditions = elbeRo.StateMachine.Conditions.GameObject.Messages;
using static elbeRo.Tests.GameObjectActionTests;

namespace elbeRo.Tests
{
	public class CollisionMessageTests : EngineTest
	{
		[Fact]
		public void MessagesFillParametersAndFireTransitionsOnlyWhileInTheirState()
		{
			AssetBuilder asset = new AssetBuilder("Messages");
			SerializedParameter self = Self(asset);
			SerializedParameter other = asset.Parameter("other", ParameterType.Object);
			SerializedParameter hit = asset.Parameter("hit", ParameterType.Instance);
			State idle = asset.State("Idle");
			State struck = asset.State("Struck");
			State left = asset.State("Left");
			// Both actions live on Idle: the trigger action writes its otherCollider into "other"
			// and the stay action writes its collision into "hit"; neither moves the state.
			Result<Actions.OnTriggerEnter, ObjectParameter>(On(asset.Action<Actions.OnTriggerEnter>(idle), self), other, "otherCollider");
			Result<Actions.OnCollisionStay, InstanceParameter>(On(asset.Action<Actions.OnCollisionStay>(idle), self), hit, "collision");
			On(asset.Condition<Conditions.OnCollisionEnter>(asset.Transition(idle, struck)), self);
			On(asset.Condition<Conditions.OnTriggerExit>(asset.Transition(struck, left)), self);

			GameObjectRuntime runner = Spawn(asset.Controller);
			BoxCollider wall = new GameObject("Wall").AddComponent<BoxCollider>();
			Collision collision = new Collision(wall);
			// Neither message is OnCollisionEnter, so after the step the machine is still in Idle
			// with both parameters filled.
			runner.SendMessage("OnTriggerEnter", wall);
			runner.SendMessage("OnCollisionStay", collision);
			PlayerLoop.Step();
			Assert.Same(wall, runner.GetObject("other"));
			Assert.Same(collision, runner.GetInstance("hit"));
			Assert.Equal("Idle", runner.Runtime.State.UniqueName);

			// Only now does the Idle-to-Struck condition see its message; the state has changed
			// once the loop steps.
			runner.SendMessage("OnCollisionEnter", collision);
			PlayerLoop.Step();
			Assert.Equal("Struck", runner.Runtime.State.UniqueName);
			// Idle's actions let go of the listener when the state exited.
			runner.SendMessage("OnTriggerEnter", new GameObject("Other").AddComponent<SphereCollider>());
			Assert.Same(wall, runner.GetObject("other"));

			runner.SendMessage("OnTriggerExit", wall);
			PlayerLoop.Step();
			Assert.Equal("Left", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void Messages2DFillParametersAndFireTransitions()
		{
			AssetBuilder asset = new AssetBuilder("Messages2D");
			SerializedParameter self = Self(asset);
			SerializedParameter other = asset.Parameter("other", ParameterType.Object);
			SerializedParameter hit = asset.Parameter("hit", ParameterType.Instance);
			State idle = asset.State("Idle");
			State inside = asset.State("Inside");
			Result<Actions.OnTriggerStay2D, ObjectParameter>(On(asset.Action<Actions.OnTriggerStay2D>(idle), self), other, "otherCollider");
			Result<Actions.OnCollisionExit2D, InstanceParameter>(On(asset.Action<Actions.OnCollisionExit2D>(idle), self), hit, "collision");
			On(asset.Condition<Conditions.OnTriggerEnter2D>(asset.Transition(idle, inside)), self);

			GameObjectRuntime runner = Spawn(asset.Controller);
			BoxCollider2D zone = new GameObject("Zone").AddComponent<BoxCollider2D>();
			Collision2D collision = new Collision2D(zone);
			// Here the parameters are read with no step between message and assert, so the actions
			// write them as the message arrives; only the transition below waits for a step.
			runner.SendMessage("OnTriggerStay2D", zone);
			// This asset has no action for OnCollisionStay2D, so "hit" stays null until
			// OnCollisionExit2D arrives.
			runner.SendMessage("OnCollisionStay2D", collision);
			Assert.Same(zone, runner.GetObject("other"));
			Assert.Null(runner.GetInstance("hit"));
			runner.SendMessage("OnCollisionExit2D", collision);
			Assert.Same(collision, runner.GetInstance("hit"));

			runner.SendMessage("OnTriggerEnter2D", zone);
			PlayerLoop.Step();
			Assert.Equal("Inside", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void ListenerIsSilentWhenItOrAnAncestorIsNotInteractable()
		{
			GameObject parent = new GameObject("Parent");
			GameObject child = new GameObject("Child");
			int calls = 0;
			ColliderEventListener listener = ColliderEventListener.Get(child);
			Assert.Same(listener, ColliderEventListener.Get(child));
			listener.onTriggerEnter += c => calls++;
			BoxCollider box = parent.AddComponent<BoxCollider>();

			// Get creates a listener on the parent as well; once the child is parented under it,
			// the parent's false Interactable silences the child's listener.
			ColliderEventListener.Get(parent).Interactable = false;
			child.transform.SetParent(parent.transform);
			child.SendMessage("OnTriggerEnter", box);
			Assert.Equal(0, calls);

			// Once detached from the parent, the child's own listener fires; turning its own
			// Interactable off then silences it too.
			child.transform.SetParent(null);
			child.SendMessage("OnTriggerEnter", box);
			Assert.Equal(1, calls);
			listener.Interactable = false;
			child.SendMessage("OnTriggerEnter", box);
			Assert.Equal(1, calls);
		}
	}
}
