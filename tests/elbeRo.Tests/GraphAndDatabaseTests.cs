/*
 * Tests for record persistence, parameter usage lookup, A* graph building and asset references. A
 * small Walker controller is shared: a float speed, a string name, and an Idle to Walk transition
 * taken when speed is above 0.5. The first test saves a runtime's state and parameters into a
 * record, round-trips it through DataContractSerializer and restores them into a second, unstarted
 * runtime. The other tests list the objects that use a parameter, turn the controller's graph into
 * A* nodes, and resolve IdAsset references with and without a Data asset.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.Graphs;
using elbeRo.Graphs.Astar;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Parameter;
using elbeRo.StateMachine.Conditions.Parameter;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	/// <summary>
	/// A concrete record type for the tests. The controller it keeps is in a field without
	/// DataMember, so DataContractSerializer does not write that field.
	/// </summary>
	[DataContract]
	public class PlayerRecord : AbstractStateMachineRecord
	{
		private IStateMachineController controller;

		public PlayerRecord(IStateMachineController controller) : base(controller)
		{
			this.controller = controller;
		}

		public override IStateMachineController GetController()
		{
			return controller;
		}
	}

	/// <summary>
	/// A concrete IdAsset, so ScriptableObject.CreateInstance can make one for the AssetRef test.
	/// </summary>
	public class TestIdAsset : IdAsset
	{
	}

	public class GraphAndDatabaseTests : EngineTest
	{
		/// <summary>
		/// The out parameters hand back the two states and the speed parameter, so each test can
		/// add its own actions or transitions.
		/// </summary>
		static AssetBuilder Walker(out State idle, out State walk, out SerializedParameter speed)
		{
			AssetBuilder asset = new AssetBuilder("Walker");
			speed = asset.Parameter("speed", ParameterType.Float);
			asset.Parameter("name", ParameterType.String);
			idle = asset.State("Idle");
			walk = asset.State("Walk");
			// The transition's single condition is speed > 0.5.
			CompareFloat moving = asset.Condition<CompareFloat>(asset.Transition(idle, walk));
			AssetBuilder.Set(moving, "parameterA", AssetBuilder.Ref<FloatParameter>(speed));
			AssetBuilder.Set(moving, "parameterB", (FloatParameter)0.5f);
			AssetBuilder.Set(moving, "comparer", Comparer.Greater);
			return asset;
		}

		[Fact]
		public void SavesAndRestoresStateAndParametersThroughARecord()
		{
			AssetBuilder asset = Walker(out _, out _, out _);
			GameObjectRuntime runner = Spawn(asset.Controller);
			// 2 > 0.5, so one step moves the runner to Walk. The name value rides along to check
			// string parameters.
			runner.SetFloat("speed", 2f);
			runner.SetString("name", "hero");
			PlayerLoop.Step();

			PlayerRecord record = new PlayerRecord(runner.RuntimeController);
			// The record takes its parameters from the controller and its state from SetState. The
			// current state is stored so it can be looked up by hash later.
			record.SetState(runner.Runtime.State);
			RuntimeDatabase<PlayerRecord> database = new RuntimeDatabase<PlayerRecord>();
			// Add returns true here for a record the database did not hold before.
			Assert.True(database.Add(record));
			MemoryStream stream = new MemoryStream();
			DataContractSerializer serializer = new DataContractSerializer(typeof(PlayerRecord));
			// The record is fetched back by its Guid before writing, so the lookup is exercised
			// too.
			serializer.WriteObject(stream, database.GetByGUID(record.Guid));
			stream.Position = 0;
			PlayerRecord loaded = (PlayerRecord)serializer.ReadObject(stream);
			Assert.Equal(2f, loaded.GetFloat("speed"));

			// playOnAwake: false keeps the runtime unstarted, so parameters and state can be
			// applied before it runs.
			GameObjectRuntime restored = Spawn(asset.Controller, playOnAwake: false);
			// Parameters come first, then Start enters the state found by the stored hash.
			restored.RuntimeController.InitializeParameters(loaded.Parameters);
			restored.Runtime.Start(restored.RuntimeController.StateMachine.FindState(loaded.CurrentStateUniqueHash));
			Assert.Equal("Walk", restored.Runtime.State.UniqueName);
			// String parameters can also be read by the Animator.StringToHash of their name.
			Assert.Equal("hero", restored.GetString(Animator.StringToHash("name")));
			Assert.Equal(loaded.Guid, record.Guid);

			// Reset returns the record's parameters to their defaults, so speed reads 0.
			loaded.Reset();
			Assert.Equal(0f, loaded.GetFloat("speed"));
		}

		[Fact]
		public void ListsWhatUsesAParameter()
		{
			AssetBuilder asset = Walker(out State idle, out State walk, out SerializedParameter speed);
			// Adding SetFloat on speed gives the parameter a second user next to the transition's
			// condition.
			SetFloat stop = asset.Action<SetFloat>(walk);
			AssetBuilder.Set(stop, "parameter", AssetBuilder.Ref<FloatParameter>(speed));

			List<AbstractParameter> parameters = new List<AbstractParameter>();
			asset.Root.CollectObjectsUsingParameters(parameters);
			// Two references to speed: the condition's parameterA and the action's field.
			Assert.Equal(2, parameters.Count(p => p.Parameter == speed));

			List<Object> users = new List<Object>();
			asset.Root.CollectObjectsUsingParameter("speed", users);
			// The transition comes first, then the two states whose contents use speed.
			Assert.Equal(new Object[] { idle.GetTransitionAt(0) as Object, idle, walk }, users);
			users.Clear();
			// name is declared but unused, so nothing is listed.
			asset.Root.CollectObjectsUsingParameter("name", users);
			Assert.Empty(users);

			((List<SerializedNode>)AssetBuilder.Get(asset.Root, "nodes")).Add(null);
			asset.Root.CollectObjectsUsingParameter("speed", users);
			Assert.Equal(3, users.Count);
		}

		[Fact]
		public void BuildsAnAstarGraphFromAController()
		{
			AssetBuilder asset = Walker(out State idle, out State walk, out _);
			// Walk to Idle is added so the graph has an edge in both directions.
			asset.Transition(walk, idle);
			// A state with no transitions becomes a node with no neighbors.
			State orphan = asset.State("Orphan");

			// byNode maps each state to its A* node, so edges can be checked by state.
			List<AstarNode> nodes = AstarUtility.CreateGraph(asset.Controller.Graph, out Dictionary<INode, AstarNode> byNode);
			Assert.Equal(3, nodes.Count);
			Assert.Equal(new[] { byNode[walk] }, byNode[idle].Neighbors);
			// The neighbor lookup returns the transition object itself, not a copy.
			Assert.Same(idle.GetTransitionAt(0), byNode[idle].GetTransitionToNeighbor(byNode[walk]));
			Assert.Empty(byNode[orphan].Neighbors);
		}

		[Fact]
		public void AssetRefsResolveThroughDataOrTheLoadedAssets()
		{
			// Set returns the object it modified, so the asset is created and given its id in one
			// expression.
			TestIdAsset sword = AssetBuilder.Set(ScriptableObject.CreateInstance<TestIdAsset>(), "id", "sword");
			AssetBuilder asset = Walker(out _, out _, out _);
			// With no Data asset, "sword" resolves among the loaded assets.
			Assert.Same(sword, new AssetRef<TestIdAsset>("sword").Asset);
			// The explicit cast turns an AssetRef into its asset.
			Assert.Same(asset.Controller, (GameObjectController)new AssetRef<GameObjectController>(asset.Controller.Id));

			TestIdAsset shield = AssetBuilder.Set(ScriptableObject.CreateInstance<TestIdAsset>(), "id", "shield");
			// Once a Data asset exists, lookups go through its assets list. shield is found there,
			// and sword, which is not in the list, resolves to null.
			Data data = ScriptableObject.CreateInstance<Data>();
			((List<ScriptableObject>)AssetBuilder.Get(data, "assets")).Add(shield);
			Assert.Same(shield, new AssetRef<TestIdAsset>("shield").Asset);
			Assert.Null(new AssetRef<TestIdAsset>("sword").Asset);
		}
	}
}
