/*
 * Tests the state machine's physics and Rigidbody actions and conditions on a controller built in
 * code and spawned on a GameObject. Each test fills action fields by name, enters a state with
 * Play and reads results back through the runtime's parameters, which Out registers on the asset.
 * Asserts made right after Play show that one-shot actions run when their state is entered. Motion
 * only appears after a fixed step, so most checks follow PlayerLoop.Step, and the expected numbers
 * assume fixed steps of 0.02 s. Each expected value is traced from the masses, sizes and positions
 * set up in the same test.
 */
using System.Linq;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;
using static elbeRo.Tests.GameObjectActionTests;
using PH = elbeRo.StateMachine.Actions.Physics;
using RB = elbeRo.StateMachine.Actions.Rigidbody;
using RBC = elbeRo.StateMachine.Conditions.Rigidbody;

namespace elbeRo.Tests
{
	public class PhysicsTests : EngineTest
	{
		/// <summary>
		/// Compares within 0.0001 in distance, for values that pass through the physics step and
		/// pick up float error.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + " but was " + actual);
		}

		/// <summary>Sets the action's fields from name/value pairs.</summary>
		static T Fill<T>(T action, params object[] fieldsAndValues)
		{
			// Arguments alternate name and value. An odd count leaves the last name without a
			// value and throws index out of range, and a name that is not a string fails the cast.
			for (int i = 0; i < fieldsAndValues.Length; i += 2) AssetBuilder.Set(action, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
			return action;
		}

		/// <summary>A new parameter of the controller, as a reference for an action's field.</summary>
		static P Out<P>(AssetBuilder asset, string name, ParameterType type) where P : AbstractParameter
		{
			// The parameter is registered on the asset under this name, and the runtime's Get
			// methods read it back by the same name after a state has run.
			return AssetBuilder.Ref<P>(asset.Parameter(name, type));
		}

		/// <summary>
		/// Uses the implicit conversion from Vector3 to Vector3Parameter, so the field holds the
		/// given vector itself.
		/// </summary>
		static Vector3Parameter V(float x, float y, float z) => new Vector3(x, y, z);

		/// <summary>The host's part: a unit box with a Rigidbody, without gravity or angular drag.</summary>
		static Rigidbody Body(string name, Vector3 position = default, float mass = 1f)
		{
			GameObject go = new GameObject(name);
			go.transform.position = position;
			go.AddComponent<BoxCollider>();
			Rigidbody body = go.AddComponent<Rigidbody>();
			body.mass = mass;
			body.useGravity = false;
			body.angularDrag = 0f;
			return body;
		}

		/// <summary>
		/// Builds a collider with no Rigidbody, used as a target for casts, sweeps and overlaps. A
		/// trigger is only reported by queries that collide with triggers.
		/// </summary>
		static BoxCollider Box(string name, Vector3 position, int layer = 0, bool isTrigger = false)
		{
			GameObject go = new GameObject(name) { layer = layer };
			go.transform.position = position;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.isTrigger = isTrigger;
			return box;
		}

		[Fact]
		public void ForceActionsChangeVelocityByModeOnceOrEveryFixedStep()
		{
			AssetBuilder asset = new AssetBuilder("Forces");
			asset.State("Idle");
			State push = asset.State("Push");
			// Each name serves as a GameObject parameter and as the body bound to it, index for
			// index.
			string[] names = { "Force", "Acceleration", "Impulse", "VelocityChange", "Every", "Relative", "Torque", "Lever", "Blast" };
			SerializedParameter[] targets = names.Select(n => asset.Parameter(n, ParameterType.GameObject)).ToArray();
			ForceMode[] modes = { ForceMode.Force, ForceMode.Acceleration, ForceMode.Impulse, ForceMode.VelocityChange };
			// The first four bodies get the same push of 4 along z, each in a different ForceMode,
			// so their velocities differ only by mode.
			for (int i = 0; i < 4; i++) Fill(On(asset.Action<RB.AddForce>(push), targets[i]), "force", V(0, 0, 4), "forceMode", modes[i]);
			// With everyFrame and the default mode, the force is applied on each fixed step, so
			// body 4 ends with three times what body 0 gets: 3 * 0.04 = 0.12.
			Fill(On(asset.Action<RB.AddForce>(push), targets[4]), "force", V(0, 0, 4), "everyFrame", true);
			Fill(On(asset.Action<RB.AddRelativeForce>(push), targets[5]), "force", V(0, 0, 1), "forceMode", ForceMode.VelocityChange);
			// Body 6 gets two torques. The relative one is about its local z, which its 90° turn
			// maps to world x. The other is a world-y impulse.
			Fill(On(asset.Action<RB.AddRelativeTorque>(push), targets[6]), "torque", V(0, 0, 1), "forceMode", ForceMode.VelocityChange);
			Fill(On(asset.Action<RB.AddTorque>(push), targets[6]), "torque", V(0, 1, 0), "forceMode", ForceMode.Impulse);
			// Pushing at (1,0,0) along z gives a linear change of (0,0,1) and a torque r × F =
			// (1,0,0) × (0,0,1) = (0,-1,0).
			Fill(On(asset.Action<RB.AddForceAtPosition>(push), targets[7]), "force", V(0, 0, 1), "position", V(1, 0, 0), "forceMode", ForceMode.Impulse);
			Fill(On(asset.Action<RB.AddExplosionForce>(push), targets[8]), "force", (FloatParameter)10f, "explosionPosition", V(-2, 0, 0),
				"explosionRadius", (FloatParameter)4f, "forceMode", ForceMode.Impulse);

			GameObjectRuntime runner = Spawn(asset.Controller);
			// Bodies 0 to 4 weigh 2, and the rest weigh 1.
			Rigidbody[] bodies = names.Select((n, i) => Body(n, Vector3.zero, i < 5 ? 2f : 1f)).ToArray();
			// Turned a quarter about y, so the relative force and torque land on world x instead
			// of z.
			bodies[5].rotation = bodies[6].rotation = Quaternion.Euler(0, 90, 0);
			for (int i = 0; i < names.Length; i++) runner.SetObject(names[i], bodies[i].gameObject);
			runner.Play("Push");
			// Play has applied the forces, but velocity only changes in the next fixed step.
			Assert.Equal(Vector3.zero, bodies[2].velocity);
			// The position check on body 3 below assumes this passes three fixed steps of 0.02 s.
			PlayerLoop.Step(3);

			// Mass 2, one fixed step of 0.02 s: Force 4 * 0.02 / 2, Acceleration 4 * 0.02, Impulse 4 / 2, VelocityChange 4.
			Near(new Vector3(0, 0, 0.04f), bodies[0].velocity);
			Near(new Vector3(0, 0, 0.08f), bodies[1].velocity);
			Near(new Vector3(0, 0, 2f), bodies[2].velocity);
			Near(new Vector3(0, 0, 4f), bodies[3].velocity);
			// A VelocityChange of 4 kept for three fixed steps moves the body 3 * 0.02 * 4 = 0.24.
			Near(new Vector3(0, 0, 3 * 0.02f * 4f), bodies[3].position);
			Near(new Vector3(0, 0, 0.12f), bodies[4].velocity);
			// Local z, turned 90° about y, points along world x.
			Near(new Vector3(1, 0, 0), bodies[5].velocity);
			// A unit cube of mass 1 has inertia 1/6 about each axis.
			Near(new Vector3(1, 6, 0), bodies[6].angularVelocity);
			Near(new Vector3(0, 0, 1), bodies[7].velocity);
			// The lever torque (0,-1,0) divided by the inertia 1/6 gives -6 about y.
			Near(new Vector3(0, -6, 0), bodies[7].angularVelocity);
			// 1.5 from the box's near face in a radius of 4: 10 * (1 - 1.5 / 4), straight away from the blast.
			Near(new Vector3(6.25f, 0, 0), bodies[8].velocity);
		}

		[Fact]
		public void PropertyActionsSetWhatGetActionsReadBack()
		{
			AssetBuilder asset = new AssetBuilder("Properties");
			SerializedParameter self = Self(asset);
			asset.State("Idle");
			State set = asset.State("Set");
			State get = asset.State("Get");
			Quaternion quarter = Quaternion.Euler(0, 90, 0);
			// Every Set action runs when the Set state is entered. The Get state later copies each
			// property into its own parameter, so the two lists pair up field by field.
			Fill(On(asset.Action<RB.SetMass>(set), self), "mass", (FloatParameter)3f);
			Fill(On(asset.Action<RB.SetDrag>(set), self), "drag", (FloatParameter)0.5f);
			Fill(On(asset.Action<RB.SetAngularDrag>(set), self), "angularDrag", (FloatParameter)0.25f);
			Fill(On(asset.Action<RB.SetUseGravity>(set), self), "useGravity", false);
			Fill(On(asset.Action<RB.SetDetectCollisions>(set), self), "detectCollisions", (BoolParameter)false);
			Fill(On(asset.Action<RB.SetConstraints>(set), self), "constraints", RigidbodyConstraints.FreezePositionY);
			Fill(On(asset.Action<RB.SetFreezeRotation>(set), self), "freezeRotation", (BoolParameter)true);
			// These two are left unfilled. The asserts after Play show they default to Interpolate
			// and Continuous.
			On(asset.Action<RB.SetInterpolation>(set), self);
			On(asset.Action<RB.SetCollisionDetectionMode>(set), self);
			Fill(On(asset.Action<RB.SetMaxAngularVelocity>(set), self), "maxAngularVelocity", (FloatParameter)20f);
			Fill(On(asset.Action<RB.SetMaxDepenetrationVelocity>(set), self), "maxDepenetrationVelocity", (FloatParameter)2f);
			Fill(On(asset.Action<RB.SetSleepThreshold>(set), self), "sleepThreshold", (FloatParameter)0.1f);
			Fill(On(asset.Action<RB.SetInertiaTensor>(set), self), "inertiaTensor", V(1, 2, 3));
			Fill(On(asset.Action<RB.SetInertiaTensorRotation>(set), self), "inertiaTensorRotation", (QuaternionParameter)quarter);
			Fill(On(asset.Action<RB.SetCenterOfMass>(set), self), "centerOfMass", V(0, 1, 0));
			Fill(On(asset.Action<RB.SetPosition>(set), self), "position", V(1, 2, 3));
			Fill(On(asset.Action<RB.SetRotation>(set), self), "rotation", (QuaternionParameter)quarter);
			Fill(On(asset.Action<RB.SetVelocity>(set), self), "velocity", V(1, 1, 0));
			Fill(On(asset.Action<RB.SetAngularVelocity>(set), self), "angularVelocity", V(0, 0, 2));
			Fill(On(asset.Action<RB.GetMass>(get), self), "mass", Out<FloatParameter>(asset, "mass", ParameterType.Float));
			Fill(On(asset.Action<RB.GetDrag>(get), self), "drag", Out<FloatParameter>(asset, "drag", ParameterType.Float));
			Fill(On(asset.Action<RB.GetAngularDrag>(get), self), "angularDrag", Out<FloatParameter>(asset, "angularDrag", ParameterType.Float));
			Fill(On(asset.Action<RB.GetDetectCollisions>(get), self), "detectCollisions", Out<BoolParameter>(asset, "detect", ParameterType.Bool));
			Fill(On(asset.Action<RB.GetConstraints>(get), self), "constraints", Out<InstanceParameter>(asset, "constraints", ParameterType.Instance));
			Fill(On(asset.Action<RB.GetFreezeRotation>(get), self), "freezeRotation", Out<BoolParameter>(asset, "freeze", ParameterType.Bool));
			Fill(On(asset.Action<RB.GetIsKinematic>(get), self), "isKinematic", Out<BoolParameter>(asset, "kinematic", ParameterType.Bool));
			Fill(On(asset.Action<RB.GetMaxAngularVelocity>(get), self), "maxAngularVelocity", Out<FloatParameter>(asset, "maxAngular", ParameterType.Float));
			Fill(On(asset.Action<RB.GetMaxDepenetrationVelocity>(get), self), "maxDepenetrationVelocity", Out<FloatParameter>(asset, "depenetration", ParameterType.Float));
			Fill(On(asset.Action<RB.GetSleepThreshold>(get), self), "sleepThreshold", Out<FloatParameter>(asset, "threshold", ParameterType.Float));
			Fill(On(asset.Action<RB.GetInertiaTensor>(get), self), "inertiaTensor", Out<Vector3Parameter>(asset, "tensor", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetInertiaTensorRotation>(get), self), "inertiaTensorRotation", Out<QuaternionParameter>(asset, "tensorRotation", ParameterType.Quaternion));
			Fill(On(asset.Action<RB.GetCenterOfMass>(get), self), "centerOfMass", Out<Vector3Parameter>(asset, "center", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetWorldCenterOfMass>(get), self), "worldCenterOfMass", Out<Vector3Parameter>(asset, "worldCenter", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetPosition>(get), self), "position", Out<Vector3Parameter>(asset, "position", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetRotation>(get), self), "rotation", Out<QuaternionParameter>(asset, "rotation", ParameterType.Quaternion));
			Fill(On(asset.Action<RB.GetVelocity>(get), self), "velocity", Out<Vector3Parameter>(asset, "velocity", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetAngularVelocity>(get), self), "angularVelocity", Out<Vector3Parameter>(asset, "angular", ParameterType.Vector3));

			GameObjectRuntime runner = Spawn(asset.Controller);
			// The Rigidbody is added after Spawn but before Play, which is early enough for the
			// Set actions to act on it.
			Rigidbody body = runner.gameObject.AddComponent<Rigidbody>();
			runner.Play("Set");
			Assert.False(body.useGravity);
			Assert.Equal(RigidbodyInterpolation.Interpolate, body.interpolation);
			Assert.Equal(CollisionDetectionMode.Continuous, body.collisionDetectionMode);
			// One fixed step lets drag, constraints and velocity act before the Get state reads
			// them.
			PlayerLoop.Step();
			runner.Play("Get");

			Assert.Equal(3f, runner.GetFloat("mass"));
			Assert.Equal(0.5f, runner.GetFloat("drag"));
			Assert.Equal(0.25f, runner.GetFloat("angularDrag"));
			Assert.False(runner.GetBool("detect"));
			// Freezing rotation adds the rotation bits to the constraints, so the read value
			// combines both set actions.
			Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, runner.GetInstance("constraints"));
			Assert.True(runner.GetBool("freeze"));
			// isKinematic is never set, so it reads as false.
			Assert.False(runner.GetBool("kinematic"));
			Assert.Equal(20f, runner.GetFloat("maxAngular"));
			Assert.Equal(2f, runner.GetFloat("depenetration"));
			Assert.Equal(0.1f, runner.GetFloat("threshold"));
			Assert.Equal(new Vector3(1, 2, 3), runner.GetVector3("tensor"));
			Assert.True(quarter == runner.GetQuaternion("tensorRotation"));
			Assert.Equal(new Vector3(0, 1, 0), runner.GetVector3("center"));
			Assert.True(quarter == runner.GetQuaternion("rotation"));
			// One fixed step: y frozen, x slowed by drag 0.5 to 0.99, turning frozen; the body moved by that velocity.
			Near(new Vector3(0.99f, 0, 0), runner.GetVector3("velocity"));
			Near(Vector3.zero, runner.GetVector3("angular"));
			Near(new Vector3(1 + 0.99f * 0.02f, 2, 3), runner.GetVector3("position"));
			// The world centre of mass is the position plus the rotated centre (0,1,0). A turn
			// about y leaves that offset on y, so y is 2 + 1.
			Near(new Vector3(1 + 0.99f * 0.02f, 3, 3), runner.GetVector3("worldCenter"));
			// After the step the transform matches the body's position.
			Near(runner.GetVector3("position"), runner.transform.position);
		}

		[Fact]
		public void BodyQueriesMovesAndMassPropertiesFromItsColliders()
		{
			AssetBuilder asset = new AssetBuilder("Queries");
			SerializedParameter self = Self(asset);
			asset.State("Idle");
			State query = asset.State("Query");
			State move = asset.State("Move");
			// Density 0.5 on the 2x2x2 box, which has volume 8, gives mass 4. The mass is read
			// after the inertia reset below.
			Fill(On(asset.Action<RB.SetDensity>(query), self), "density", (FloatParameter)0.5f);
			Fill(On(asset.Action<RB.SetCenterOfMass>(query), self), "centerOfMass", V(1, 0, 0));
			Fill(On(asset.Action<RB.GetCenterOfMass>(query), self), "centerOfMass", Out<Vector3Parameter>(asset, "setCenter", ParameterType.Vector3));
			// Reset replaces the set (1,0,0) with the box's centre (0,1,0). The read just before
			// it shows the set value did take effect.
			On(asset.Action<RB.ResetCenterOfMass>(query), self);
			Fill(On(asset.Action<RB.GetCenterOfMass>(query), self), "centerOfMass", Out<Vector3Parameter>(asset, "center", ParameterType.Vector3));
			Fill(On(asset.Action<RB.SetInertiaTensor>(query), self), "inertiaTensor", V(1, 2, 3));
			// In the same way, the set tensor (1,2,3) is replaced by the box's own: 4 * (2² + 2²)
			// / 12 on each axis.
			On(asset.Action<RB.ResetInertiaTensor>(query), self);
			Fill(On(asset.Action<RB.GetInertiaTensor>(query), self), "inertiaTensor", Out<Vector3Parameter>(asset, "tensor", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetMass>(query), self), "mass", Out<FloatParameter>(asset, "mass", ParameterType.Float));
			Fill(On(asset.Action<RB.SetVelocity>(query), self), "velocity", V(1, 0, 0));
			Fill(On(asset.Action<RB.SetAngularVelocity>(query), self), "angularVelocity", V(0, 0, 1));
			// worldPoint, relativePoint and far are output-style parameters used here as inputs.
			// They are bound on the runner before Play, and the velocities land in separate
			// parameters.
			Fill(On(asset.Action<RB.GetPointVelocity>(query), self), "worldPoint", Out<Vector3Parameter>(asset, "worldPoint", ParameterType.Vector3),
				"veloctiy", Out<Vector3Parameter>(asset, "pointVelocity", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetRelativePointVelocity>(query), self), "relativePoint", Out<Vector3Parameter>(asset, "relativePoint", ParameterType.Vector3),
				"veloctiy", Out<Vector3Parameter>(asset, "relativeVelocity", ParameterType.Vector3));
			Fill(On(asset.Action<RB.GetClosestPointOnBounds>(query), self), "position", Out<Vector3Parameter>(asset, "far", ParameterType.Vector3),
				"closestPoint", Out<Vector3Parameter>(asset, "closest", ParameterType.Vector3));
			// Sweeps the body's own box along x. The single sweep keeps the nearest hit, while the
			// All variant with Collide also reports the trigger.
			Fill(On(asset.Action<RB.SweepTest>(query), self), "direction", V(1, 0, 0), "hit", Out<BoolParameter>(asset, "swept", ParameterType.Bool),
				"result", Out<InstanceParameter>(asset, "sweep", ParameterType.Instance));
			Fill(On(asset.Action<RB.SweepTestAll>(query), self), "direction", V(1, 0, 0), "queryTriggerInteraction", QueryTriggerInteraction.Collide,
				"hits", Out<InstanceParameter>(asset, "sweeps", ParameterType.Instance));
			Fill(On(asset.Action<RB.SetIsKinematic>(move), self), "isKinematic", (BoolParameter)true);
			Fill(On(asset.Action<RB.MovePosition>(move), self), "position", V(0, 0, 3));
			Fill(On(asset.Action<RB.MoveRotation>(move), self), "rotation", (QuaternionParameter)Quaternion.Euler(0, 0, 90));

			GameObjectRuntime runner = Spawn(asset.Controller);
			// A 2-wide box lifted by 1, a wall ahead of it and a trigger behind the wall.
			BoxCollider own = runner.gameObject.AddComponent<BoxCollider>();
			own.center = new Vector3(0, 1, 0);
			own.size = new Vector3(2, 2, 2);
			Rigidbody body = runner.gameObject.AddComponent<Rigidbody>();
			body.useGravity = false;
			// The wall's near face is at x 4.5, which is 3.5 beyond the own box's face at x 1. The
			// trigger's near face is at 7.5.
			Collider wall = Box("Wall", new Vector3(5, 1, 0)), volume = Box("Volume", new Vector3(8, 1, 0), 0, true);
			runner.SetVector3("worldPoint", new Vector3(0, 2, 0));
			runner.SetVector3("relativePoint", new Vector3(1, 1, 0));
			runner.SetVector3("far", new Vector3(5, 0, 0));
			runner.Play("Query");

			Assert.Equal(new Vector3(1, 0, 0), runner.GetVector3("setCenter"));
			Assert.Equal(new Vector3(0, 1, 0), runner.GetVector3("center"));
			Assert.Equal(4f, runner.GetFloat("mass"));
			Near(Vector3.one * (4f / 12f * 8f), runner.GetVector3("tensor"));
			// Velocity (1,0,0) plus (0,0,1) x offset from the centre of mass (0,1,0).
			Near(Vector3.zero, runner.GetVector3("pointVelocity"));
			Near(new Vector3(1, 1, 0), runner.GetVector3("relativeVelocity"));
			// The box spans x -1..1 and y 0..2, so the point on it nearest (5,0,0) is (1,0,0).
			Assert.Equal(new Vector3(1, 0, 0), runner.GetVector3("closest"));
			Assert.True(runner.GetBool("swept"));
			RaycastHit sweep = (RaycastHit)runner.GetInstance("sweep");
			Assert.Same(wall, sweep.collider);
			Assert.Equal(3.5f, sweep.distance);
			// y is 1 because both boxes are centred at height 1.
			Assert.Equal(new Vector3(4.5f, 1, 0), sweep.point);
			// Hits come nearest first, and the trigger appears only because of Collide.
			Assert.Equal(new[] { wall, volume }, ((RaycastHit[])runner.GetInstance("sweeps")).Select(h => h.collider));

			// Move makes the body kinematic, so the velocity (1,0,0) set in Query no longer
			// carries it.
			runner.Play("Move");
			PlayerLoop.Step();
			// The body is not there yet after one frame. The move lands after the second frame and
			// stays put on the third.
			Assert.NotEqual(new Vector3(0, 0, 3), body.position);
			PlayerLoop.Step();
			Assert.Equal(new Vector3(0, 0, 3), body.position);
			Assert.True(Quaternion.Euler(0, 0, 90) == runner.transform.rotation);
			PlayerLoop.Step();
			Assert.Equal(new Vector3(0, 0, 3), body.position);
		}

		[Fact]
		public void SleepWakeAndKinematicConditionsDriveTransitions()
		{
			AssetBuilder asset = new AssetBuilder("Sleep");
			SerializedParameter self = Self(asset);
			asset.State("Idle");
			State sleep = asset.State("Sleep");
			State asleep = asset.State("Asleep");
			State awake = asset.State("Awake");
			State kinematic = asset.State("Kinematic");
			On(asset.Action<RB.Sleep>(sleep), self);
			On(asset.Action<RB.WakeUp>(asleep), self);
			Fill(On(asset.Action<RB.SetIsKinematic>(awake), self), "isKinematic", (BoolParameter)true);
			// With its default, IsSleeping waits for sleep. The next transition sets it false so
			// it waits for the wake-up instead.
			On(asset.Condition<RBC.IsSleeping>(asset.Transition(sleep, asleep)), self);
			Fill(On(asset.Condition<RBC.IsSleeping>(asset.Transition(asleep, awake)), self), "isSleeping", false);
			On(asset.Condition<RBC.IsKinematic>(asset.Transition(awake, kinematic)), self);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Rigidbody body = runner.gameObject.AddComponent<Rigidbody>();
			// An initial downward velocity, which sleeping discards.
			body.velocity = new Vector3(0, -1, 0);
			runner.Play("Sleep");
			// Sleep takes effect at once, on entering the state.
			Assert.True(body.IsSleeping());
			PlayerLoop.Step();
			Assert.Equal("Asleep", runner.Runtime.State.UniqueName);
			// Entering Asleep ran WakeUp.
			Assert.False(body.IsSleeping());
			// Asleep it neither kept its velocity nor fell.
			Assert.Equal(Vector3.zero, runner.transform.position);
			PlayerLoop.Step();
			Assert.Equal("Awake", runner.Runtime.State.UniqueName);
			// Gravity is on by default. Only one step of it shows, because the earlier (0,-1,0)
			// was dropped while asleep.
			Near(new Vector3(0, -9.81f * 0.02f, 0), body.velocity);
			PlayerLoop.Step();
			// Entering Awake made the body kinematic, so the IsKinematic transition fires on this
			// step.
			Assert.Equal("Kinematic", runner.Runtime.State.UniqueName);
			Vector3 stopped = body.position;
			PlayerLoop.Step();
			// Once kinematic, the body no longer falls.
			Assert.Equal(stopped, body.position);
		}
		[Fact]
		public void PhysicsActionsCastCheckOverlapAndStoreTheHits()
		{
			AssetBuilder asset = new AssetBuilder("Queries");
			asset.State("Idle");
			State query = asset.State("Query");
			// These local helpers create the output parameters. Hit makes the bool result, and
			// Hits makes hit info, hit arrays and collider arrays.
			InstanceParameter Hits(string name) => Out<InstanceParameter>(asset, name, ParameterType.Instance);
			BoolParameter Hit(string name) => Out<BoolParameter>(asset, name, ParameterType.Bool);
			// Values shared by several actions below.
			QuaternionParameter identity = Quaternion.identity, turned = Quaternion.Euler(0, 45, 0);
			FloatParameter one = 1f, tenth = 0.1f;
			Fill(asset.Action<PH.Raycast>(query), "origin", V(0, 0, 0), "direction", V(1, 0, 0), "hit", Hit("ray"), "hitInfo", Hits("rayHit"));
			Fill(asset.Action<PH.RaycastAll>(query), "origin", V(0, 0, 0), "direction", V(0, 0, 1), "hits", Hits("rayAll"));
			Fill(asset.Action<PH.Linecast>(query), "start", V(0, 0, 0), "end", V(0, 0, 5), "hit", Hit("line"), "hitInfo", Hits("lineHit"));
			// A sphere of radius 1 reaches the wall's face 1 sooner than a ray does.
			Fill(asset.Action<PH.SphereCast>(query), "origin", V(0, 0, 0), "radius", one, "direction", V(1, 0, 0), "hit", Hit("sphere"), "hitInfo", Hits("sphereHit"));
			Fill(asset.Action<PH.SphereCastAll>(query), "origin", V(0, 0, 0), "radius", one, "direction", V(0, 0, 1), "hits", Hits("sphereAll"));
			Fill(asset.Action<PH.CapsuleCast>(query), "point1", V(0, -1, 0), "point2", V(0, 1, 0), "radius", (FloatParameter)0.5f, "direction", V(1, 0, 0),
				"hit", Hit("capsule"), "hitInfo", Hits("capsuleHit"));
			Fill(asset.Action<PH.CapsuleCastAll>(query), "point1", V(0, -1, 0), "point2", V(0, 1, 0), "radius", (FloatParameter)0.5f, "direction", V(0, 0, 1),
				"hits", Hits("capsuleAll"));
			// Turned 45° about y, the box leads with a corner √2 out along x, so it reaches the
			// wall at 4.5 - √2.
			Fill(asset.Action<PH.BoxCast>(query), "center", V(0, 0, 0), "halfExtend", V(1, 1, 1), "orientation", turned, "direction", V(1, 0, 0),
				"hit", Hit("box"), "hitInfo", Hits("boxHit"));
			Fill(asset.Action<PH.BoxCastAll>(query), "center", V(0, 0, 0), "halfExtend", V(1, 1, 1), "orientation", identity, "direction", V(0, 0, 1), "hits", Hits("boxAll"));
			// The centre is 0.5 beyond the wall's z face at 1, which is within the radius of 0.6.
			Fill(asset.Action<PH.CheckSphere>(query), "origin", V(5, 0, 1.5f), "radius", (FloatParameter)0.6f, "hit", Hit("checkSphere"));
			Fill(asset.Action<PH.CheckCapsule>(query), "point1", V(0, 0, 3), "point2", V(0, 0, 7), "radius", tenth, "hit", Hit("checkCapsule"));
			// This box spans x 1..3 and z 1..3, which keeps it clear of the wall (x from 4.5) and
			// the post (z from 4.5).
			Fill(asset.Action<PH.CheckBox>(query), "center", V(2, 0, 2), "halfExtend", V(1, 1, 1), "orientation", identity, "hit", Hit("checkBox"));
			// Both near faces are 4.5 from the origin, inside the radius of 4.6.
			Fill(asset.Action<PH.OverlapSphere>(query), "origin", V(0, 0, 0), "radius", (FloatParameter)4.6f, "colliders", Hits("overlapSphere"));
			Fill(asset.Action<PH.OverlapBox>(query), "center", V(5, 0, 0), "halfExtend", V(0.1f, 0.1f, 0.1f), "orientation", identity, "colliders", Hits("overlapBox"));
			Fill(asset.Action<PH.OverlapCapsule>(query), "point1", V(0, 0, 3), "point2", V(0, 0, 7), "radius", tenth, "colliders", Hits("overlapCapsule"));
			// The wall collider is posed at the given position and rotation for this query, not
			// where it stands in the scene.
			Fill(asset.Action<PH.GetClosestPoint>(query), "point", V(10, 0, 0), "collider", Out<ObjectParameter>(asset, "wall", ParameterType.Object),
				"colliderPosition", V(0, 0, 0), "colliderRotation", (QuaternionParameter)Quaternion.Euler(0, 90, 0), "closestPoint", Out<Vector3Parameter>(asset, "closest", ParameterType.Vector3));
			// Set comes before Get, so the read sees the new value. Gravity belongs to the whole
			// physics scene.
			Fill(asset.Action<PH.SetGravity>(query), "gravity", V(0, -1, 0));
			Fill(asset.Action<PH.GetGravity>(query), "gravity", Out<Vector3Parameter>(asset, "gravity", ParameterType.Vector3));

			GameObjectRuntime runner = Spawn(asset.Controller);
			// A wall 2 deep ahead on x, a post ahead on z.
			BoxCollider wall = Box("Wall", new Vector3(5, 0, 0)), post = Box("Post", new Vector3(0, 0, 5));
			wall.transform.localScale = new Vector3(1, 1, 2);
			runner.SetObject("wall", wall);
			runner.Play("Query");

			// Checks a single-hit action: first the bool, then the info stored under the same name
			// plus Hit, with the distance compared to 4 decimal places.
			void Single(string hit, Collider collider, float distance)
			{
				Assert.True(runner.GetBool(hit));
				RaycastHit info = (RaycastHit)runner.GetInstance(hit + "Hit");
				Assert.Same(collider, info.collider);
				Assert.Equal(distance, info.distance, 4);
			}
			Single("ray", wall, 4.5f);
			RaycastHit ray = (RaycastHit)runner.GetInstance("rayHit");
			Assert.Equal(new Vector3(4.5f, 0, 0), ray.point);
			Assert.Equal(new Vector3(-1, 0, 0), ray.normal);
			Single("line", post, 4.5f);
			// The contact point stays on the wall's face even though the sphere's centre stopped
			// at 3.5.
			Single("sphere", wall, 3.5f);
			Assert.Equal(new Vector3(4.5f, 0, 0), ((RaycastHit)runner.GetInstance("sphereHit")).point);
			// The capsule's radius of 0.5 makes it stop at 4.5 - 0.5.
			Single("capsule", wall, 4f);
			Single("box", wall, 4.5f - Mathf.Sqrt(2f));
			foreach (string all in new[] { "rayAll", "sphereAll", "capsuleAll", "boxAll" })
			{
				Assert.Equal(new Collider[] { post }, ((RaycastHit[])runner.GetInstance(all)).Select(h => h.collider));
			}
			// The unturned box's face leads by 1, so it stops at 4.5 - 1.
			Assert.Equal(3.5f, ((RaycastHit[])runner.GetInstance("boxAll"))[0].distance);
			Assert.True(runner.GetBool("checkSphere"));
			Assert.True(runner.GetBool("checkCapsule"));
			Assert.False(runner.GetBool("checkBox"));
			Assert.Equal(new Collider[] { wall, post }, runner.GetInstance("overlapSphere"));
			Assert.Equal(new Collider[] { wall }, runner.GetInstance("overlapBox"));
			Assert.Equal(new Collider[] { post }, runner.GetInstance("overlapCapsule"));
			// The wall's box (scaled 2 on z) turned a quarter about y at the origin: its z face now faces x.
			Near(new Vector3(1, 0, 0), runner.GetVector3("closest"));
			Assert.Equal(new Vector3(0, -1, 0), runner.GetVector3("gravity"));
			// The action changed the engine's global gravity directly.
			Assert.Equal(new Vector3(0, -1, 0), UnityEngine.Physics.gravity);
		}

		[Fact]
		public void QueriesFilterByLayerMaskTriggersAndActivityNearestFirst()
		{
			AssetBuilder asset = new AssetBuilder("Filters");
			asset.State("Idle");
			State query = asset.State("Query");
			InstanceParameter Hits(string name) => Out<InstanceParameter>(asset, name, ParameterType.Instance);
			// Only distance limits this query. Distant, whose face is at 19.5, lies beyond 10.
			Fill(asset.Action<PH.RaycastAll>(query), "origin", V(0, 0, 0), "direction", V(1, 0, 0), "maxDistance", (FloatParameter)10f, "hits", Hits("global"));
			// Excludes layer 8 and ignores triggers, which leaves only the solid.
			Fill(asset.Action<PH.RaycastAll>(query), "origin", V(0, 0, 0), "direction", V(1, 0, 0), "maxDistance", (FloatParameter)10f, "layerMask", (LayerMask)~(1 << 8),
				"queryTrigger", QueryTriggerInteraction.Ignore, "hits", Hits("unmasked"));
			// Only layer 8, with no distance limit and with triggers allowed.
			Fill(asset.Action<PH.RaycastAll>(query), "origin", V(0, 0, 0), "direction", V(1, 0, 0), "layerMask", (LayerMask)(1 << 8),
				"queryTrigger", QueryTriggerInteraction.Collide, "hits", Hits("masked"));
			Fill(asset.Action<PH.OverlapSphere>(query), "origin", V(0, 0, 0), "radius", (FloatParameter)10f, "queryTrigger", QueryTriggerInteraction.Ignore,
				"colliders", Hits("overlap"));
			// Repeats each frame, so it picks up the change after the solid is deactivated.
			Fill(asset.Action<PH.Raycast>(query), "origin", V(0, 0, 0), "direction", V(1, 0, 0), "queryTrigger", QueryTriggerInteraction.Ignore,
				"everyFrame", true, "hitInfo", Hits("nearest"));

			GameObjectRuntime runner = Spawn(asset.Controller);
			// On layer 8 ahead on x (made first), around the origin, behind it, and ahead: a trigger, a disabled collider, a solid and one out of reach.
			Collider layered = Box("Layered", new Vector3(7, 0, 0), 8), around = Box("Around", Vector3.zero), behind = Box("Behind", new Vector3(-3, 0, 0));
			Collider trigger = Box("Trigger", new Vector3(3, 0, 0), 0, true), off = Box("Off", new Vector3(4, 0, 0)), solid = Box("Solid", new Vector3(5, 0, 0));
			Box("Distant", new Vector3(20, 0, 0));
			// The disabled collider is missing from every result below.
			off.enabled = false;
			runner.Play("Query");

			Collider[] Colliders(string name) => ((RaycastHit[])runner.GetInstance(name)).Select(h => h.collider).ToArray();
			// Hits come nearest first: the trigger's face at 2.5, the solid's at 4.5, the layered
			// box's at 6.5. The ray starts inside Around and does not report it, and Behind lies
			// the other way.
			Assert.Equal(new[] { trigger, solid, layered }, Colliders("global"));
			Assert.Equal(new[] { solid }, Colliders("unmasked"));
			Assert.Equal(new[] { layered }, Colliders("masked"));
			// Overlaps include Around and Behind. The expected order follows the order the boxes
			// were made in, not their distance.
			Assert.Equal(new[] { layered, around, behind, solid }, (Collider[])runner.GetInstance("overlap"));
			Assert.Same(solid, ((RaycastHit)runner.GetInstance("nearest")).collider);

			solid.gameObject.SetActive(false);
			PlayerLoop.Step();
			// With the solid inactive, the nearest non-trigger hit is the layered box, which the
			// default mask does not exclude.
			Assert.Same(layered, ((RaycastHit)runner.GetInstance("nearest")).collider);
		}
	}
}
