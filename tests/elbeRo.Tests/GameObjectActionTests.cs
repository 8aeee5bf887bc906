/*
 * Checks GameObject-level state-machine actions: components found or added by type name,
 * SendMessage, BroadcastMessage and SendMessageUpwards with a typed argument, and Instantiate and
 * Destroy with and without a pool. It also covers tag and name searches, transform reads, and
 * setters for active, interactable, layer, name and tag. The file holds the helpers that the other
 * test classes import statically: Self, On and Result wire an action's fields to asset parameters
 * through AssetBuilder.Set, and Receiver records in a static log whatever reaches it. Each test
 * builds an asset, spawns it, sets up the scene, runs one state with Play and reads the runtime's
 * parameters.
 */
using System.Collections.Generic;
using elbeRo.Extensions;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.Physics;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.GameObject;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Static so that every Receiver in a test writes to one list; tests that read it clear it
		/// first, since it outlives each test.
		/// </summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>
		/// Private handlers like these are reached by name through SendMessage or Invoke; each
		/// appends the receiver's name and the value.
		/// </summary>
		void Ping(int value) { Log.Add(name + ":" + value); }
		void Tick() { Log.Add("Tick " + name); }
		void OnParentBeingDestroyed(GameObject parent) { Log.Add("Parent " + parent.name); }
	}

	public class GameObjectActionTests : EngineTest
	{
		/// <summary>
		/// Returns the asset's Self parameter, which these tests pass to On so that an action works
		/// on the runner's own GameObject.
		/// </summary>
		internal static SerializedParameter Self(AssetBuilder asset)
		{
			return asset.Self;
		}

		/// <summary>An action or condition whose "gameObject" field reads the given parameter.</summary>
		internal static T On<T>(T graphObject, SerializedParameter target)
		{
			return AssetBuilder.Set(graphObject, "gameObject", AssetBuilder.Ref<GameObjectParameter>(target));
		}

		/// <summary>
		/// Points the action's result field, or the field named instead, at the given parameter
		/// through a reference of parameter type P.
		/// </summary>
		internal static T Result<T, P>(T action, SerializedParameter result, string field = "result") where P : AbstractParameter
		{
			return AssetBuilder.Set(action, field, AssetBuilder.Ref<P>(result));
		}

		/// <summary>
		/// Configures a messaging action on the runner to call Ping with the given int, so the log
		/// shows which objects each action reached.
		/// </summary>
		static void Message<T>(AssetBuilder asset, State state, SerializedParameter self, int value) where T : SerializedAction
		{
			T action = On(asset.Action<T>(state), self);
			AssetBuilder.Set(action, "message", (StringParameter)"Ping");
			AssetBuilder.Set(action, "parameterType", ParameterType.Int);
			AssetBuilder.Set(action, "intParameter", (IntParameter)value);
		}

		[Fact]
		public void ComponentsByTypeNameAndMessagesWithATypedArgument()
		{
			Receiver.Log.Clear();
			AssetBuilder asset = new AssetBuilder("Components");
			SerializedParameter self = Self(asset);
			SerializedParameter added = asset.Parameter("added", ParameterType.Object);
			SerializedParameter found = asset.Parameter("found", ParameterType.Object);
			SerializedParameter inChild = asset.Parameter("inChild", ParameterType.Object);
			asset.State("Idle");
			State act = asset.State("Act");
			// The game's own component type (here in the tests' assembly): found in a child before the runner has one.
			AssetBuilder.Set(Result<GetComponentInChildren, ObjectParameter>(On(asset.Action<GetComponentInChildren>(act), self), inChild), "type", "elbeRo.Tests.Receiver");
			AssetBuilder.Set(Result<AddComponent, ObjectParameter>(On(asset.Action<AddComponent>(act), self), added), "type", "elbeRo.Tests.Receiver");
			// GetComponent is given only the short name and still finds the component just added,
			// as the Same assert shows.
			AssetBuilder.Set(Result<GetComponent, ObjectParameter>(On(asset.Action<GetComponent>(act), self), found), "type", "Receiver");
			Message<SendMessage>(asset, act, self, 1);
			Message<BroadcastMessage>(asset, act, self, 2);
			Message<SendMessageUpwards>(asset, act, self, 3);

			GameObjectRuntime runner = Spawn(asset.Controller);
			GameObject parent = new GameObject("Parent", typeof(Receiver));
			GameObject child = new GameObject("Child", typeof(Receiver));
			runner.transform.SetParent(parent.transform);
			child.transform.SetParent(runner.transform);
			runner.Play("Act");

			Assert.IsType<Receiver>(runner.GetObject("added"));
			Assert.Same(runner.GetObject("added"), runner.GetObject("found"));
			Assert.Same(child.GetComponent<Receiver>(), runner.GetObject("inChild"));
			// SendMessage reached only the runner, BroadcastMessage the runner and then its child,
			// SendMessageUpwards the runner and then its parent.
			Assert.Equal(new[] { "Runner:1", "Runner:2", "Child:2", "Runner:3", "Parent:3" }, Receiver.Log);
		}

		[Fact]
		public void InstantiatePooledOrNotWithParentPositionRotationScaleAndDestroy()
		{
			AssetBuilder asset = new AssetBuilder("Spawner");
			SerializedParameter prefab = asset.Parameter("prefab", ParameterType.GameObject);
			SerializedParameter parent = asset.Parameter("parent", ParameterType.GameObject);
			SerializedParameter shot = asset.Parameter("shot", ParameterType.GameObject);
			asset.State("Idle");
			State[] states = { asset.State("Pooled"), asset.State("Copy") };
			// Both states get the same Instantiate setup except usePool, which is on only for
			// Pooled.
			for (int i = 0; i < 2; i++)
			{
				Instantiate spawn = Result<Instantiate, GameObjectParameter>(On(asset.Action<Instantiate>(states[i]), prefab), shot);
				AssetBuilder.Set(spawn, "parentObject", AssetBuilder.Ref<GameObjectParameter>(parent));
				AssetBuilder.Set(spawn, "position", (Vector3Parameter)new Vector3(1, 2, 3));
				AssetBuilder.Set(spawn, "rotation", (QuaternionParameter)Quaternion.Euler(0, 90, 0));
				AssetBuilder.Set(spawn, "localScale", (Vector3Parameter)new Vector3(2, 2, 2));
				AssetBuilder.Set(spawn, "usePool", (BoolParameter)(i == 0));
			}
			// Return gives the shot back to the pool, while Destroy destroys it outright.
			AssetBuilder.Set(On(asset.Action<Destroy>(asset.State("Return")), shot), "usePool", (BoolParameter)true);
			On(asset.Action<Destroy>(asset.State("Destroy")), shot);

			GameObjectRuntime runner = Spawn(asset.Controller);
			GameObject bullet = new GameObject("Bullet");
			GameObject holder = new GameObject("Holder");
			holder.transform.position = new Vector3(10, 0, 0);
			runner.SetObject("prefab", bullet);
			runner.SetObject("parent", holder);

			runner.Play("Pooled");
			GameObject first = (GameObject)runner.GetObject("shot");
			Assert.Same(holder.transform, first.transform.parent);
			// The position is in world space: the shot lands at (1,2,3) even though Holder sits at
			// (10,0,0).
			Assert.Equal(new Vector3(1, 2, 3), first.transform.position);
			Assert.Equal(new Vector3(2, 2, 2), first.transform.localScale);
			runner.Play("Return");
			// Returning to the pool deactivates the shot and detaches it from its parent.
			Assert.False(first.activeSelf);
			Assert.Null(first.transform.parent);
			runner.Play("Pooled");
			// The next pooled Instantiate hands back the same object, active again.
			Assert.Same(first, runner.GetObject("shot"));
			Assert.True(first.activeInHierarchy);

			runner.Play("Copy");
			GameObject copy = (GameObject)runner.GetObject("shot");
			Assert.NotSame(first, copy);
			Assert.Equal("Bullet (Clone)", copy.name);
			Assert.Same(holder.transform, copy.transform.parent);
			Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
			// Unity's Quaternion == compares with a small tolerance, which Assert.Equal would not.
			Assert.True(Quaternion.Euler(0, 90, 0) == copy.transform.rotation);
			Assert.Equal(new Vector3(2, 2, 2), copy.transform.localScale);
			runner.Play("Destroy");
			// Destroy completes only at the end of a frame, so a step is needed before the object
			// compares equal to null.
			PlayerLoop.Step();
			Assert.True(copy == null);
		}

		[Fact]
		public void FindByTagAndNameAndReadPositionRotationAndWorldCenter()
		{
			AssetBuilder asset = new AssetBuilder("Finder");
			SerializedParameter self = Self(asset);
			SerializedParameter any = asset.Parameter("any", ParameterType.GameObject);
			SerializedParameter closest = asset.Parameter("closest", ParameterType.GameObject);
			SerializedParameter child = asset.Parameter("child", ParameterType.GameObject);
			SerializedParameter center = asset.Parameter("center", ParameterType.Vector3);
			SerializedParameter position = asset.Parameter("position", ParameterType.Vector3);
			SerializedParameter rotation = asset.Parameter("rotation", ParameterType.Quaternion);
			asset.State("Idle");
			State act = asset.State("Act");
			AssetBuilder.Set(On(asset.Action<SetPosition>(act), self), "position", (Vector3Parameter)new Vector3(1, 0, 0));
			AssetBuilder.Set(On(asset.Action<SetRotation>(act), self), "rotation", (QuaternionParameter)Quaternion.Euler(0, 0, 90));
			AssetBuilder.Set(Result<FindWithTag, GameObjectParameter>(asset.Action<FindWithTag>(act), any), "tag", "Enemy");
			// FindClosestWithTag runs after SetPosition, so it measures from (1,0,0): Near is 1
			// away and Far is 8 away.
			AssetBuilder.Set(Result<FindClosestWithTag, GameObjectParameter>(On(asset.Action<FindClosestWithTag>(act), self), closest), "tag", "Enemy");
			// The lowercase "hand" still finds the grandchild "Hand", which sits below Arm.
			AssetBuilder.Set(Result<FindChildWithName, GameObjectParameter>(On(asset.Action<FindChildWithName>(act), self), child), "childName", (StringParameter)"hand");
			Result<GetWorldCenter, Vector3Parameter>(On(asset.Action<GetWorldCenter>(act), self), center);
			Result<GetPosition, Vector3Parameter>(On(asset.Action<GetPosition>(act), self), position);
			Result<GetRotation, QuaternionParameter>(On(asset.Action<GetRotation>(act), self), rotation);

			GameObjectRuntime runner = Spawn(asset.Controller);
			GameObject far = new GameObject("Far") { tag = "Enemy" };
			far.transform.position = new Vector3(9, 0, 0);
			GameObject near = new GameObject("Near") { tag = "Enemy" };
			near.transform.position = new Vector3(2, 0, 0);
			GameObject arm = new GameObject("Arm");
			arm.transform.SetParent(runner.transform);
			new GameObject("Hand").transform.SetParent(arm.transform);
			// The box sits on Arm, a child at the runner's origin, so its world center depends
			// only on the runner's position and rotation.
			BoxCollider box = arm.AddComponent<BoxCollider>();
			box.center = new Vector3(0, 4, 0);
			runner.Play("Act");

			// Of the two Enemy objects, FindWithTag is expected to return Far, the first one
			// created.
			Assert.Same(far, runner.GetObject("any"));
			Assert.Same(near, runner.GetObject("closest"));
			Assert.Equal("Hand", runner.GetObject("child").name);
			Assert.Equal(new Vector3(1, 0, 0), runner.GetVector3("position"));
			Assert.True(Quaternion.Euler(0, 0, 90) == runner.GetQuaternion("rotation"));
			// The box's center (0,4,0) turned by 90 degrees about z and moved to (1,0,0).
			Assert.True(Vector3.Distance(new Vector3(-3, 0, 0), runner.GetVector3("center")) < 1e-4f);
		}

		[Fact]
		public void SetActiveInteractableLayerNameAndTag()
		{
			AssetBuilder asset = new AssetBuilder("Setter");
			SerializedParameter target = asset.Parameter("target", ParameterType.GameObject);
			asset.State("Idle");
			State act = asset.State("Act");
			AssetBuilder.Set(On(asset.Action<SetActive>(act), target), "active", (BoolParameter)false);
			// SetInteractable with no other field set leaves the target's listener not
			// interactable, as the assert below checks.
			On(asset.Action<SetInteractable>(act), target);
			// includeChildren carries layer 5 down to the child.
			AssetBuilder.Set(AssetBuilder.Set(On(asset.Action<SetLayer>(act), target), "layer", 5), "includeChildren", true);
			AssetBuilder.Set(On(asset.Action<SetName>(act), target), "gameObjectName", (StringParameter)"Renamed");
			AssetBuilder.Set(On(asset.Action<SetTag>(act), target), "tag", "Player");

			GameObjectRuntime runner = Spawn(asset.Controller);
			GameObject go = new GameObject("Target");
			GameObject child = new GameObject("Child");
			child.transform.SetParent(go.transform);
			runner.SetObject("target", go);
			runner.Play("Act");

			Assert.False(go.activeSelf);
			Assert.False(ColliderEventListener.Get(go).IsInteractable());
			Assert.Equal(5, child.layer);
			Assert.Equal("Renamed", go.name);
			Assert.Equal("Player", go.tag);
		}
	}
}
