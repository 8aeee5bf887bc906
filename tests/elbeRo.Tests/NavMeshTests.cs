/*
 * Drives the NavMeshAgent actions and conditions of the state machine through small scene
 * scenarios. Each test adds walkable areas to NavMesh and builds states, actions and transitions
 * on one AssetBuilder asset. It then spawns a runtime carrying a NavMeshAgent, steps PlayerLoop
 * frames, and checks the current state name, the transform's position and the parameters the
 * actions wrote. The helpers bind agent actions and conditions to the runtime's own game object
 * through Self, then apply the listed field values. The spawned agent is kept in a field so
 * assertions can read it directly.
 */
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.NavMeshAgent;
using elbeRo.StateMachine.Conditions;
using elbeRo.StateMachine.Conditions.NavMeshAgent;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using MeshSamplePosition = elbeRo.StateMachine.Actions.NavMesh.SamplePosition;
using MeshSetAreaCosts = elbeRo.StateMachine.Actions.NavMesh.SetAreaCosts;

namespace elbeRo.Tests
{
	public class NavMeshTests : EngineTest
	{
		/// <summary>
		/// One asset per test instance; every helper adds to it, and Run spawns its controller.
		/// </summary>
		readonly AssetBuilder asset;
		NavMeshAgent agent;

		public NavMeshTests()
		{
			asset = new AssetBuilder("Agent");
		}

		static void Ground()
		{
			// A flat 20×20 walkable square centred on the origin, with edges at x and z ±10.
			NavMesh.AddWalkable(new Bounds(Vector3.zero, new Vector3(20, 0, 20)));
		}

		/// <summary>
		/// The Vector3 converts implicitly to a Vector3Parameter at ground level.
		/// </summary>
		static Vector3Parameter At(float x, float z)
		{
			return new Vector3(x, 0, z);
		}

		static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
		}

		GameObjectParameter Self()
		{
			return AssetBuilder.Ref<GameObjectParameter>(asset.Self);
		}

		/// <summary>
		/// Adds an asset parameter and returns a reference to it, used as an action's output that
		/// the test later reads by name.
		/// </summary>
		T Out<T>(string name, ParameterType type) where T : AbstractParameter
		{
			return AssetBuilder.Ref<T>(asset.Parameter(name, type));
		}

		static T With<T>(T target, object[] fields)
		{
			// Fields come as name/value pairs applied in order, so the array must hold an even
			// number of entries.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(target, (string)fields[i], fields[i + 1]);
			return target;
		}

		T Act<T>(State state, params object[] fields) where T : SerializedAction
		{
			T action = asset.Action<T>(state);
			// Only agent actions get their gameObject field bound to the runtime; other actions
			// rely on the given fields alone.
			if (action is AbstractNavMeshAgentAction) AssetBuilder.Set(action, "gameObject", Self());
			return With(action, fields);
		}

		void When<T>(State from, State to, params object[] fields) where T : SerializedCondition
		{
			// The condition is bound through its agent field and placed on a new transition
			// between the two states.
			With(AssetBuilder.Set(asset.Condition<T>(asset.Transition(from, to)), "agent", Self()), fields);
		}

		/// <summary>
		/// With play false, the runtime is spawned without playing so that a test can set
		/// parameters first. The callback places it at (x,0,z) and adds the agent.
		/// </summary>
		GameObjectRuntime Run(float x, float z, bool play = true)
		{
			return Spawn(asset.Controller, play, r =>
			{
				r.transform.position = new Vector3(x, 0, z);
				agent = r.gameObject.AddComponent<NavMeshAgent>();
			});
		}

		[Fact]
		public void WalksToATargetObjectAndArrivesWithinTheStoppingDistance()
		{
			Ground();
			GameObject goal = new GameObject("Goal");
			goal.transform.position = new Vector3(5, 0, 0);
			SerializedParameter target = asset.Parameter("target", ParameterType.GameObject);
			State walk = asset.State("Walk");
			State arrived = asset.State("Arrived");
			Act<SetSpeed>(walk, "speed", (FloatParameter)6f);
			Act<SetStoppingDistance>(walk, "distance", (FloatParameter)1f);
			// Both a target object and a fixed destination are set, and the agent heads for the
			// goal at (5,0,0), not for (−5,0,0).
			Act<SetDestination>(walk, "target", AssetBuilder.Ref<GameObjectParameter>(target), "destination", At(-5, 0));
			Act<GetRemainingDistance>(walk, "result", Out<FloatParameter>("left", ParameterType.Float), "everyFrame", true);
			When<HasReachedTarget>(walk, arrived, "equals", true);

			GameObjectRuntime runner = Run(0, 0, play: false);
			runner.SetObject("target", goal);
			runner.Play();
			PlayerLoop.Step(20);
			Assert.Equal("Walk", runner.Runtime.State.UniqueName);
			// After 20 frames the agent is still walking at about x 2, and the per-frame
			// GetRemainingDistance has stored about 3.1.
			Near(new Vector3(2, 0, 0), runner.transform.position);
			Assert.Equal(3.1f, runner.GetFloat("left"), 3);

			PlayerLoop.Step(25);
			Assert.Equal("Arrived", runner.Runtime.State.UniqueName);
			// It halts at x 4, the goal's x 5 less the stopping distance 1. It keeps its path but
			// has zero velocity.
			Near(new Vector3(4, 0, 0), runner.transform.position);
			Assert.True(agent.hasPath);
			Assert.Equal(Vector3.zero, agent.velocity);
		}

		[Fact]
		public void UpdateAnimatorFollowsTheAgentsMotionAndStopAnimatorEasesItToRest()
		{
			Ground();
			State walk = asset.State("Walk");
			State rest = asset.State("Rest");
			Act<SetDestination>(walk, "destination", At(0, 5));
			Act<UpdateAnimator>(walk, "everyFrame", true);
			Act<StopAnimator>(rest);

			Animator animator = null;
			GameObjectRuntime runner = Spawn(asset.Controller, edit: r =>
			{
				agent = r.gameObject.AddComponent<NavMeshAgent>();
				animator = r.gameObject.AddComponent<Animator>();
			});
			PlayerLoop.Step(30);
			float forward = animator.GetFloat(Animator.StringToHash("Forward"));
			Assert.InRange(forward, 0.5f * agent.speed, agent.speed);
			Assert.Equal(0f, animator.GetFloat(Animator.StringToHash("Angle")));

			runner.Play("Rest");
			Assert.InRange(animator.GetFloat(Animator.StringToHash("Forward")), 0f, 0.2f * forward);
		}

		[Fact]
		public void StopHoldsTheAgentOnItsPathAndResumeWalksOnToThePoint()
		{
			Ground();
			State go = asset.State("Go");
			State walking = asset.State("Walking");
			State halt = asset.State("Halt");
			State held = asset.State("Held");
			State on = asset.State("On");
			State done = asset.State("Done");
			Act<SetDestination>(go, "destination", At(3, 0));
			When<IsPathPending>(go, walking);
			Act<Stop>(halt);
			When<IsStopped>(halt, held);
			Act<Resume>(on);
			// Done needs the path to be gone, which the test finds only once the resumed agent
			// stands at (3,0,0).
			When<HasPath>(on, done, "hasPath", false);

			GameObjectRuntime runner = Run(0, 0);
			PlayerLoop.Step(12);
			Assert.Equal("Walking", runner.Runtime.State.UniqueName);
			Near(new Vector3(0.7f, 0, 0), runner.transform.position);

			// Stop holds the agent at x 0.7 with its path kept and its desired velocity at zero;
			// Resume later carries on along that same path.
			runner.Play("Halt");
			PlayerLoop.Step(12);
			Assert.Equal("Held", runner.Runtime.State.UniqueName);
			Near(new Vector3(0.7f, 0, 0), runner.transform.position);
			Assert.True(agent.hasPath);
			Assert.Equal(Vector3.zero, agent.desiredVelocity);

			runner.Play("On");
			PlayerLoop.Step(39);
			Assert.Equal("On", runner.Runtime.State.UniqueName);
			PlayerLoop.Step(2);
			Assert.Equal("Done", runner.Runtime.State.UniqueName);
			Near(new Vector3(3, 0, 0), runner.transform.position);
		}

		[Fact]
		public void CalculatesAPathThatSetPathHandsToTheAgentAndGetPathReadsBack()
		{
			Ground();
			State plan = asset.State("Plan");
			State follow = asset.State("Follow");
			SerializedParameter held = asset.Parameter("path", ParameterType.Instance);
			Act<CalculatePath>(plan, "target", At(0, 4), "path", AssetBuilder.Ref<InstanceParameter>(held));
			Act<SetPath>(follow, "path", AssetBuilder.Ref<InstanceParameter>(held));
			Act<GetPath>(follow, "result", Out<InstanceParameter>("current", ParameterType.Instance));
			Act<GetDestination>(follow, "result", Out<Vector3Parameter>("destination", ParameterType.Vector3));

			GameObjectRuntime runner = Run(0, 0);
			NavMeshPath path = (NavMeshPath)runner.GetInstance("path");
			Assert.Equal(NavMeshPathStatus.PathComplete, path.status);
			Assert.Equal(new[] { Vector3.zero, new Vector3(0, 0, 4) }, path.corners);
			// CalculatePath only computes: on open ground the path is a straight line with two
			// corners, and the agent still has no path of its own.
			Assert.False(agent.hasPath);

			runner.Play("Follow");
			// SetPath hands over that path, so GetPath returns the same corners and GetDestination
			// returns the last corner.
			Assert.Equal(path.corners, ((NavMeshPath)runner.GetInstance("current")).corners);
			Assert.Equal(new Vector3(0, 0, 4), runner.GetVector3("destination"));
			PlayerLoop.Step(30);
			// After 30 more frames the agent has covered 1.75 of the 4 units along z.
			Near(new Vector3(0, 0, 1.75f), runner.transform.position);
		}

		[Fact]
		public void WaitsOnAnOffMeshLinkUntilCompletedAndADeactivatedLinkLeavesOnlyAPartialPath()
		{
			// Two 4×4 islands around x 0 and x 10, joined only by an off-mesh link from x 2 to x
			// 8.
			NavMesh.AddWalkable(new Bounds(Vector3.zero, new Vector3(4, 0, 4)));
			NavMesh.AddWalkable(new Bounds(new Vector3(10, 0, 0), new Vector3(4, 0, 4)));
			NavMesh.AddOffMeshLink(new Vector3(2, 0, 0), new Vector3(8, 0, 0));
			State go = asset.State("Go");
			State link = asset.State("Link");
			State cross = asset.State("Cross");
			State there = asset.State("There");
			State stuck = asset.State("Stuck");
			// Auto traversal is off, so the agent stops at the link start and waits for the state
			// machine.
			Act<SetAutotraverseOffMeshLink>(go, "autoTraverseOffMeshLink", (BoolParameter)false);
			Act<SetDestination>(go, "destination", At(10, 0));
			When<IsOnOffMeshLink>(go, link);
			Act<GetAutotraverseOffMeshLink>(link, "autoTraverseOffMeshLink", Out<BoolParameter>("auto", ParameterType.Bool));
			Act<GetCurrentOffMeshLinkData>(link, "result", Out<InstanceParameter>("link", ParameterType.Instance));
			// Deactivating the link makes the path stale, which leads to Cross, where
			// CompleteOffMeshLink finishes the crossing.
			Act<ActivateCurrentOffMeshLink>(link, "activate", (BoolParameter)false);
			When<IsPathStale>(link, cross);
			Act<CompleteOffMeshLink>(cross);
			When<HasReachedTarget>(cross, there, "equals", true);
			Act<SetDestination>(there, "destination", At(0, 0));
			// With the link inactive, the way back to (0,0) can only reach the second island's
			// edge, so the path turns partial.
			When<PathStatus>(there, stuck, "pathStatus", NavMeshPathStatus.PathPartial);

			GameObjectRuntime runner = Run(0, 0);
			PlayerLoop.Step(36);
			Assert.Equal("Link", runner.Runtime.State.UniqueName);
			Near(new Vector3(2, 0, 0), runner.transform.position);
			Assert.False(runner.GetBool("auto"));
			OffMeshLinkData data = (OffMeshLinkData)runner.GetInstance("link");
			Assert.Equal(new object[] { true, new Vector3(2, 0, 0), new Vector3(8, 0, 0) }, new object[] { data.valid, data.startPos, data.endPos });

			PlayerLoop.Step();
			Assert.Equal("Cross", runner.Runtime.State.UniqueName);
			Assert.False(agent.isOnOffMeshLink);
			PlayerLoop.Step(36);
			Assert.Equal("Stuck", runner.Runtime.State.UniqueName);
			// The partial path runs from the arrival point (10,0,0) to x 8, the island's near
			// edge.
			Assert.Equal(new[] { new Vector3(10, 0, 0), new Vector3(8, 0, 0) }, agent.path.corners);
		}

		[Fact]
		public void RaycastClosestEdgeAndSamplesOnTheMeshAndAlongThePath()
		{
			Ground();
			// A strip of area 3, 2 wide and 20 long, covering x 4 to 6 on top of the ground.
			NavMesh.AddWalkable(new Bounds(new Vector3(5, 0, 0), new Vector3(2, 0, 20)), 3);
			State look = asset.State("Look");
			State ahead = asset.State("Ahead");
			Act<Raycast>(look, "targetPosition", At(15, 7), "result", Out<InstanceParameter>("ray", ParameterType.Instance));
			Act<FindClosestEdge>(look, "result", Out<InstanceParameter>("edge", ParameterType.Instance));
			Act<MeshSamplePosition>(look, "sourcePosition", (Vector3Parameter)new Vector3(0, 3, 30),
				"sampledPosition", Out<Vector3Parameter>("sampled", ParameterType.Vector3), "result", Out<InstanceParameter>("sample", ParameterType.Instance));
			Act<SetDestination>(look, "destination", At(9, 7));
			When<HasPath>(look, ahead);
			// The mask leaves area 3 out, so sampling along the path to (9,7) stops where the path
			// first enters the strip.
			Act<SamplePathPosition>(ahead, "areaMask", ~(1 << 3),
				"result", Out<InstanceParameter>("ahead", ParameterType.Instance), "sampledPosition", Out<Vector3Parameter>("aheadAt", ParameterType.Vector3));

			GameObjectRuntime runner = Run(0, 7);
			NavMeshHit ray = (NavMeshHit)runner.GetInstance("ray");
			Assert.True(ray.hit);
			// From (0,7) toward (15,7), the ray leaves the ground at its edge x 10.
			Near(new Vector3(10, 0, 7), ray.position);
			NavMeshHit edge = (NavMeshHit)runner.GetInstance("edge");
			// The edge nearest the start (0,0,7) is the z 10 border, 3 away. Sampling the far
			// point (0,3,30) also lands on that border at (0,0,10).
			Near(new Vector3(0, 0, 10), edge.position);
			Assert.Equal(3f, edge.distance, 4);
			Near(new Vector3(0, 0, 10), runner.GetVector3("sampled"));

			PlayerLoop.Step(2);
			Assert.Equal("Ahead", runner.Runtime.State.UniqueName);
			// The path first meets area 3 at x 4, and the hit reports that area's mask bit.
			Near(new Vector3(4, 0, 7), runner.GetVector3("aheadAt"));
			Assert.Equal(1 << 3, ((NavMeshHit)runner.GetInstance("ahead")).mask);
		}

		[Fact]
		public void AreaCostsOfTheMeshAndTheAgentAndTheAgentsAreaMask()
		{
			Ground();
			State price = asset.State("Price");
			State lost = asset.State("Lost");
			// The area 3 cost is set for the whole mesh and the area 4 cost only for this agent,
			// so the mesh's own area 4 cost stays 1.
			Act<MeshSetAreaCosts>(price, "areaIndex", 3, "costs", (FloatParameter)5f);
			Act<SetAreaCosts>(price, "areaIndex", 4, "costs", (FloatParameter)2f);
			Act<GetAreaCosts>(price, "areaIndex", 3, "result", Out<FloatParameter>("mesh", ParameterType.Float));
			Act<GetAreaCosts>(price, "areaIndex", 4, "result", Out<FloatParameter>("own", ParameterType.Float));
			// The agent is limited to area 3, which the ground does not belong to, so no valid
			// path exists and the agent never leaves the origin.
			Act<SetAreaMask>(price, "areaMask", 1 << 3);
			Act<SetDestination>(price, "destination", At(5, 5));
			When<PathStatus>(price, lost, "pathStatus", NavMeshPathStatus.PathInvalid);

			GameObjectRuntime runner = Run(0, 0);
			Assert.Equal(5f, runner.GetFloat("mesh"));
			Assert.Equal(2f, runner.GetFloat("own"));
			Assert.Equal(1f, NavMesh.GetAreaCost(4));
			PlayerLoop.Step(2);
			Assert.Equal("Lost", runner.Runtime.State.UniqueName);
			Assert.Equal(Vector3.zero, runner.transform.position);
		}

		[Fact]
		public void SetsAndReadsTheAgentsSettingsAndMotion()
		{
			Ground();
			State run = asset.State("Run");
			Act<SetSpeed>(run, "speed", (FloatParameter)6f);
			Act<SetAngularSpeed>(run, "angularSpeed", (FloatParameter)90f);
			Act<SetUpdateRotation>(run, "update", (BoolParameter)false);
			Act<SetAutoBraking>(run, "autoBraking", (BoolParameter)false);
			Act<SetAutoRepath>(run, "autoRepath", (BoolParameter)false);
			Act<SetAvoidancePriority>(run, "avoidancePriority", (IntParameter)10);
			Act<SetDestination>(run, "destination", At(6, 0));
			Act<GetSpeed>(run, "result", Out<FloatParameter>("speed", ParameterType.Float));
			Act<GetAcceleration>(run, "result", Out<FloatParameter>("acceleration", ParameterType.Float));
			Act<GetStoppingDistance>(run, "result", Out<FloatParameter>("stop", ParameterType.Float));
			Act<GetDestination>(run, "result", Out<Vector3Parameter>("destination", ParameterType.Vector3));
			Act<GetVelocity>(run, "result", Out<Vector3Parameter>("velocity", ParameterType.Vector3), "everyFrame", true);
			Act<GetDesiredVelocity>(run, "result", Out<Vector3Parameter>("desired", ParameterType.Vector3), "everyFrame", true);
			Act<GetProjectedVelocity>(run, "result", Out<Vector3Parameter>("projected", ParameterType.Vector3),
				"magnitude", Out<FloatParameter>("forward", ParameterType.Float), "everyFrame", true);
			Act<GetAngularVelocity>(run, "responseTime", (FloatParameter)0.5f, "result", Out<FloatParameter>("turn", ParameterType.Float));

			GameObjectRuntime runner = Run(0, 0);
			PlayerLoop.Step(3);
			// Acceleration 8 and stopping distance 0 were never set, so they are the agent's own
			// values; the rest echo the set actions.
			Assert.Equal(new object[] { 6f, 8f, 0f, 90f, false, false, 10 },
				new object[] { runner.GetFloat("speed"), runner.GetFloat("acceleration"), runner.GetFloat("stop"), agent.angularSpeed, agent.autoBraking, agent.autoRepath, agent.avoidancePriority });
			Assert.Equal(new Vector3(6, 0, 0), runner.GetVector3("destination"));
			Near(new Vector3(6, 0, 0), runner.GetVector3("velocity"));
			Near(new Vector3(6, 0, 0), runner.GetVector3("desired"));
			Near(Vector3.zero, runner.GetVector3("projected"));
			Assert.Equal(0f, runner.GetFloat("forward"), 4);
			Assert.Equal(Mathf.PI, runner.GetFloat("turn"), 3);
			// With rotation updates off, the transform keeps the identity rotation while the agent
			// moves along x.
			Assert.Equal(Quaternion.identity, runner.transform.rotation);
		}

		[Fact]
		public void WarpMoveResetPathAndAnAgentThatMovesOnlyItsOwnPosition()
		{
			Ground();
			State jump = asset.State("Jump");
			State reset = asset.State("Reset");
			State fell = asset.State("Fell");
			Act<Warp>(jump, "position", At(5, 5));
			Act<Move>(jump, "offset", At(0, 20));
			// Position updates are switched off before the destination is set. The agent's
			// simulation walks on while the transform stays where Move left it, at the ground's z
			// 10 edge.
			Act<SetUpdatePosition>(jump, "update", (BoolParameter)false);
			Act<SetDestination>(jump, "destination", At(-5, 10));
			Act<GetRemainingDistance>(jump, "result", Out<FloatParameter>("left", ParameterType.Float), "everyFrame", true);
			Act<ResetPath>(reset);
			Act<SetUpdatePosition>(reset, "update", (BoolParameter)true);
			When<IsOnNavMesh>(reset, fell, "isOnNavMesh", false);

			GameObjectRuntime runner = Run(0, 0);
			PlayerLoop.Step(31);
			Near(new Vector3(5, 0, 10), runner.transform.position);
			Assert.Equal(8.25f, runner.GetFloat("left"), 3);

			runner.Play("Reset");
			Assert.False(agent.hasPath);
			// ResetPath has cleared the path, and turning position updates back on moves the
			// transform to the agent's simulated position.
			Near(new Vector3(3.19167f, 0, 10), runner.transform.position);
			PlayerLoop.Step();
			Assert.Equal("Reset", runner.Runtime.State.UniqueName);
			// Moving the transform 5 below the mesh takes the agent off it, so the IsOnNavMesh
			// check for false moves to Fell on the next frame.
			runner.transform.position = new Vector3(0, -5, 0);
			PlayerLoop.Step();
			Assert.Equal("Fell", runner.Runtime.State.UniqueName);
		}
	}
}
