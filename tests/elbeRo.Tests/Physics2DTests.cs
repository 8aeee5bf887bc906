/*
 * Checks the Rigidbody2D actions and conditions and the Physics2D query actions of the state
 * machine against Unity's 2D physics. Each test places colliders with Place, builds states on a
 * shared AssetBuilder asset, and spawns a runtime that carries a Rigidbody2D and a unit
 * BoxCollider2D at the origin. It then plays states or steps frames and compares the values the
 * actions wrote into asset parameters with hand-worked geometry. Rigidbody2D actions are bound to
 * the runtime through Self, while the queries take positions and colliders from their fields.
 * Tests that query from the origin disable the runtime's own box so that it is not hit.
 */
using System;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Conditions;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;
using Body = elbeRo.StateMachine.Actions.Rigidbody2D;
using Query = elbeRo.StateMachine.Actions.Physics2D;
using BodyIs = elbeRo.StateMachine.Conditions.Rigidbody2D;
using ColliderIs = elbeRo.StateMachine.Conditions.Collider2D;
using Touch = elbeRo.StateMachine.Conditions.NavMeshAgent;

namespace elbeRo.Tests
{
	public class Physics2DTests : EngineTest
	{
		readonly AssetBuilder asset;
		/// <summary>
		/// Set by Run and read by the assertions together with body.
		/// </summary>
		GameObjectRuntime runner;
		Rigidbody2D body;

		public Physics2DTests()
		{
			asset = new AssetBuilder("Body2D");
		}

		GameObjectParameter Self()
		{
			// Binds actions and conditions to the runtime's own game object through the self
			// reference that GameObjectActionTests builds for this asset.
			return AssetBuilder.Ref<GameObjectParameter>(GameObjectActionTests.Self(asset));
		}

		/// <summary>A new parameter of the asset of the parameter class's type.</summary>
		T Out<T>(string name) where T : AbstractParameter
		{
			// The ParameterType name is the class name without "Parameter", so FloatParameter
			// gives Float and InstanceParameter gives Instance. A class whose trimmed name is not
			// an enum member makes Enum.Parse throw.
			return AssetBuilder.Ref<T>(asset.Parameter(name, (ParameterType)Enum.Parse(typeof(ParameterType), typeof(T).Name.Replace("Parameter", ""))));
		}

		static T With<T>(T target, object[] fields)
		{
			// Pairs of field name and value are applied in order, so a later pair for the same
			// field overrides an earlier one; Right relies on this.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(target, (string)fields[i], fields[i + 1]);
			return target;
		}

		T Act<T>(State state, params object[] fields) where T : SerializedAction
		{
			T action = asset.Action<T>(state);
			// Only Rigidbody2D actions get the runtime as their gameObject; queries work on
			// whatever their fields name.
			if (action is Body.AbstractRigidbody2DAction) AssetBuilder.Set(action, "gameObject", Self());
			return With(action, fields);
		}

		T When<T>(elbeRo.StateMachine.SerializedTransition transition, params object[] fields) where T : SerializedCondition
		{
			// Conditions are added to an existing transition, so several can share one transition.
			return With(asset.Condition<T>(transition), fields);
		}

		static Vector2Parameter V(float x, float y)
		{
			return new Vector2(x, y);
		}

		/// <summary>The runner with a Rigidbody2D and a unit BoxCollider2D at the origin.</summary>
		void Run()
		{
			runner = Spawn(asset.Controller, true, r =>
			{
				body = r.gameObject.AddComponent<Rigidbody2D>();
				r.gameObject.AddComponent<BoxCollider2D>();
			});
		}

		/// <summary>
		/// The collider keeps its default size, a unit box or a circle of radius 0.5, while z sets
		/// its depth for the depth-filtered queries.
		/// </summary>
		static T Place<T>(string name, float x, float y, int layer = 0, float z = 0f) where T : Collider2D
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, y, z);
			go.layer = layer;
			return go.AddComponent<T>();
		}

		static void Near(Vector2 expected, Vector2 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
		}

		/// <summary>A cast from the origin to the right, 20 long, with the given fields.</summary>
		static object[] Right(params object[] fields)
		{
			// Extra fields are appended after these defaults, so a caller can override
			// maxDistance, as the CapsuleCastAll call does with 4.
			object[] right = { "origin", V(0, 0), "direction", V(1, 0), "maxDistance", (FloatParameter)20f };
			object[] result = new object[right.Length + fields.Length];
			right.CopyTo(result, 0);
			fields.CopyTo(result, right.Length);
			return result;
		}

		RaycastHit2D Hit(string parameter)
		{
			return (RaycastHit2D)runner.GetInstance(parameter);
		}

		RaycastHit2D[] Hits(string parameter)
		{
			return (RaycastHit2D[])runner.GetInstance(parameter);
		}

		[Fact]
		public void ForcesByModeChangeTheVelocityThatMovesTheBodyOnEachFixedStep()
		{
			State push = asset.State("Push");
			// A unit box of mass 2 has inertia 2·(1² + 1²)/12 = 1/3 about its centre, the value
			// the impulse comments below divide by.
			Act<Body.SetMass>(push, "mass", (FloatParameter)2f);
			Act<Body.AddForce>(push, "force", V(4, 0), "forceMode", ForceMode2D.Impulse);
			Act<Body.AddRelativeForce>(push, "force", V(2, 0), "forceMode", ForceMode2D.Impulse);
			Act<Body.AddForceAtPosition>(push, "force", V(0, 1), "position", V(1, 0), "forceMode", ForceMode2D.Impulse);
			Act<Body.AddTorque>(push, "torque", (FloatParameter)1f, "everyFrame", true);

			Run();
			// The quarter turn is what makes the relative force (2,0) act along world y.
			runner.transform.rotation = Quaternion.Euler(0, 0, 90);
			PlayerLoop.Step();
			// Impulses: (4,0)/2, the relative (2,0) turned to (0,2)/2, (0,1)/2 at an arm of (1,0): 1/inertia(1/3) rad/s.
			// The torque by Force mode: 1/inertia * 0.02 rad/s on each fixed step.
			Near(new Vector2(2, 1.5f), body.velocity);
			Near(new Vector2(0.04f, 0.03f), body.position);
			Assert.Equal((3f + 0.06f) * Mathf.Rad2Deg, body.angularVelocity, 1);
			// The rotation advances by the angular velocity in degrees times the 0.02 s step.
			Assert.Equal(90f + body.angularVelocity * 0.02f, body.rotation, 2);

			// The impulses are not repeated: the velocity stays (2,1.5) and the position gains
			// another 0.02 of it, while the every-frame torque adds another 0.06 rad/s.
			PlayerLoop.Step();
			Near(new Vector2(2, 1.5f), body.velocity);
			Near(new Vector2(0.08f, 0.06f), body.position);
			Assert.Equal((3f + 0.12f) * Mathf.Rad2Deg, body.angularVelocity, 1);
		}

		[Fact]
		public void PropertiesSetAndReadBackAndMovesTakeTheNextFixedStep()
		{
			// Idle is created first, so the runtime starts there and the Set, Get and Move actions
			// run only when the test plays them.
			asset.State("Idle");
			State set = asset.State("Set");
			Act<Body.SetConstraints>(set, "constraints", RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation);
			// Clearing freezeRotation removes just that bit and leaves FreezePositionY in the
			// constraints read back below.
			Act<Body.SetFreezeRotation>(set, "freezeRotation", (BoolParameter)false);
			Act<Body.SetPosition>(set, "position", V(3, 4));
			Act<Body.SetRotation>(set, "rotation", (FloatParameter)30f);
			Act<Body.SetVelocity>(set, "velocity", V(1, 1));
			Act<Body.SetAngularVelocity>(set, "angularVelocity", (FloatParameter)10f);
			Act<Body.SetMass>(set, "mass", (FloatParameter)3f);
			Act<Body.SetDrag>(set, "drag", (FloatParameter)0.5f);
			Act<Body.SetAngularDrag>(set, "angularDrag", (FloatParameter)0.25f);
			Act<Body.SetInertia>(set, "inertia", (FloatParameter)2f);
			Act<Body.SetCenterOfMass>(set, "centerOfMass", V(1, 0));
			Act<Body.SetIsKinematic>(set, "isKinematic", (BoolParameter)true);
			Act<Body.SetInterpolation>(set, "interpolation", RigidbodyInterpolation2D.Extrapolate);
			Act<Body.SetCollisionDetectionMode>(set, "collisionDetectionMode", CollisionDetectionMode2D.Continuous);
			State get = asset.State("Get");
			Act<Body.GetPosition>(get, "position", Out<Vector2Parameter>("position"));
			Act<Body.GetRotation>(get, "rotation", Out<FloatParameter>("rotation"));
			Act<Body.GetVelocity>(get, "velocity", Out<Vector2Parameter>("velocity"));
			Act<Body.GetAngularVelocity>(get, "angularVelocity", Out<FloatParameter>("angularVelocity"));
			Act<Body.GetMass>(get, "mass", Out<FloatParameter>("mass"));
			Act<Body.GetDrag>(get, "drag", Out<FloatParameter>("drag"));
			Act<Body.GetAngularDrag>(get, "angularDrag", Out<FloatParameter>("angularDrag"));
			Act<Body.GetInertia>(get, "inertiaTensor", Out<FloatParameter>("inertia"));
			Act<Body.GetCenterOfMass>(get, "centerOfMass", Out<Vector2Parameter>("centerOfMass"));
			Act<Body.GetWorldCenterOfMass>(get, "worldCenterOfMass", Out<Vector2Parameter>("worldCenterOfMass"));
			Act<Body.GetIsKinematic>(get, "isKinematic", Out<BoolParameter>("isKinematic"));
			Act<Body.GetFreezeRotation>(get, "freezeRotation", Out<BoolParameter>("freezeRotation"));
			Act<Body.GetConstraints>(get, "constraints", Out<InstanceParameter>("constraints"));
			// With the body at (3,4) turned 30°, world (3,5) is the offset (0,1) turned back by
			// 30°, giving (sin 30°, cos 30°) = (0.5, 0.866). The world vector (1,0) becomes (cos
			// 30°, −sin 30°).
			Act<Body.GetPoint>(get, "worldPoint", V(3, 5), "localPoint", Out<Vector2Parameter>("localPoint"));
			Act<Body.GetVector>(get, "worldVector", V(1, 0), "localVector", Out<Vector2Parameter>("localVector"));
			// This point lies one unit above the world centre of mass (3.866,4.5), which is the
			// local (1,0) turned by 30° and added to (3,4).
			Act<Body.GetPointVelocity>(get, "worldPoint", V(3.8660254f, 5.5f), "veloctiy", Out<Vector2Parameter>("pointVelocity"));
			// Local (1,1) turned by 30° lands at the offset (−0.5, 0.866) from the centre of mass,
			// so the spin adds spin·(−0.866, −0.5) to the linear (1,1).
			Act<Body.GetRelativePointVelocity>(get, "relativePoint", V(1, 1), "veloctiy", Out<Vector2Parameter>("relativePointVelocity"));
			State move = asset.State("Move");
			Act<Body.AddForce>(move, "force", V(10, 0), "forceMode", ForceMode2D.Impulse);
			Act<Body.MovePosition>(move, "position", V(5, 5));
			Act<Body.MoveRotation>(move, "rotation", (FloatParameter)45f);

			Run();
			runner.Play("Set");
			runner.Play("Get");
			Near(new Vector2(3, 4), runner.GetVector2("position"));
			Assert.Equal(30f, runner.GetFloat("rotation"), 3);
			Near(new Vector2(1, 1), runner.GetVector2("velocity"));
			Assert.Equal(10f, runner.GetFloat("angularVelocity"));
			Assert.Equal(new[] { 3f, 0.5f, 0.25f, 2f }, new[] { runner.GetFloat("mass"), runner.GetFloat("drag"), runner.GetFloat("angularDrag"), runner.GetFloat("inertia") });
			Near(new Vector2(1, 0), runner.GetVector2("centerOfMass"));
			Near(new Vector2(3.8660254f, 4.5f), runner.GetVector2("worldCenterOfMass"));
			Assert.True(runner.GetBool("isKinematic"));
			// freezeRotation is the FreezeRotation bit of the constraints.
			Assert.False(runner.GetBool("freezeRotation"));
			Assert.Equal(RigidbodyConstraints2D.FreezePositionY, runner.GetInstance("constraints"));
			Assert.Equal(RigidbodyInterpolation2D.Extrapolate, body.interpolation);
			Assert.Equal(CollisionDetectionMode2D.Continuous, body.collisionDetectionMode);
			Near(new Vector2(0.5f, 0.8660254f), runner.GetVector2("localPoint"));
			Near(new Vector2(0.8660254f, -0.5f), runner.GetVector2("localVector"));
			// 10 degrees/s about the world centre of mass, one unit below the point.
			float spin = 10f * Mathf.Deg2Rad;
			Near(new Vector2(1 - spin, 1), runner.GetVector2("pointVelocity"));
			Near(new Vector2(1 - spin * 0.8660254f, 1 - spin * 0.5f), runner.GetVector2("relativePointVelocity"));

			runner.Play("Move");
			PlayerLoop.Step();
			// The kinematic body takes no force; frozen y drops the velocity's y; the moves wait for the next step.
			Near(new Vector2(3.02f, 4), body.position);
			// 30° plus 10°/s for one 0.02 s step gives 30.2°, and x gains 1·0.02.
			Assert.Equal(30.2f, body.rotation, 3);
			PlayerLoop.Step();
			// On the second step, MovePosition and MoveRotation land exactly on (5,5) and 45°, and
			// the velocity keeps only its x.
			Assert.Equal(new Vector2(1, 0), body.velocity);
			Near(new Vector2(5, 5), body.position);
			Assert.Equal(45f, body.rotation, 3);
		}

		[Fact]
		public void SleepWakeAndTheBodyConditionsDriveTransitions()
		{
			State rest = asset.State("Rest");
			State asleep = asset.State("Asleep");
			State up = asset.State("Up");
			State kinematic = asset.State("Kinematic");
			Act<Body.SetVelocity>(rest, "velocity", V(1, 0));
			Act<Body.Sleep>(rest);
			Act<Body.WakeUp>(asleep);
			Act<Body.SetIsKinematic>(up, "isKinematic", (BoolParameter)true);
			// Each transition checks the body through its gameObject field, and one is taken per
			// frame: Asleep, then Up after WakeUp, then Kinematic.
			When<BodyIs.IsSleeping>(asset.Transition(rest, asleep), "gameObject", Self());
			When<BodyIs.IsAwake>(asset.Transition(asleep, up), "gameObject", Self());
			When<BodyIs.IsKinematic>(asset.Transition(up, kinematic), "gameObject", Self());
			// Never: the body is not asleep while in Up.
			When<BodyIs.IsAwake>(asset.Transition(up, rest), "gameObject", Self(), "isAwake", false);

			Run();
			// Read before any step: Rest ran at spawn, and its Sleep has already cleared the
			// velocity it set.
			Assert.Equal(Vector2.zero, body.velocity);
			PlayerLoop.Step();
			Assert.Equal(Vector2.zero, body.position);
			Assert.Equal("Asleep", runner.Runtime.State.UniqueName);
			PlayerLoop.Step();
			Assert.Equal("Up", runner.Runtime.State.UniqueName);
			Assert.True(body.IsAwake());
			PlayerLoop.Step();
			Assert.Equal("Kinematic", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void TheBodyCastsMeasuresAndOverlapsThroughItsColliders()
		{
			// The wall on layer 8 spans x 2.5 to 3.5. The trigger pad on layer 9 has radius 0.5 at
			// y 0.8, so it reaches down to y 0.3 and overlaps the body's top edge.
			BoxCollider2D wall = Place<BoxCollider2D>("Wall", 3, 0, 8);
			CircleCollider2D pad = Place<CircleCollider2D>("Pad", 0, 0.8f, 9);
			pad.isTrigger = true;
			State query = asset.State("Query");
			// The body's own collider is swept 10 to the right: it starts inside the pad and meets
			// the wall's face at 2.5 after moving 2.
			Act<Body.Cast>(query, "direction", V(1, 0), "maxDistance", (FloatParameter)10f, "results", Out<InstanceParameter>("hits"), "numHits", Out<FloatParameter>("count"));
			Act<Body.Distance>(query, "collider", (ObjectParameter)wall, "colliderDistance2D", Out<InstanceParameter>("gap"));
			Act<Body.OverlapCollider>(query, "overlappedColliders", Out<InstanceParameter>("solid"));
			// The same overlap query three ways: default filter, triggers allowed, and triggers
			// allowed but limited to layer 8.
			Act<Body.OverlapCollider>(query, "contactFilter", new ContactFilter2D { useTriggers = true }, "overlappedColliders", Out<InstanceParameter>("all"));
			Act<Body.OverlapCollider>(query, "contactFilter", new ContactFilter2D { useTriggers = true, useLayerMask = true, layerMask = 1 << 8 },
				"overlappedColliders", Out<InstanceParameter>("walls"), "numOverlaps", Out<FloatParameter>("wallCount"));
			// (0.4,0.4) lies inside the unit box, whose half size is 0.5, while (0.6,0) lies just
			// outside.
			Act<Body.OverlapPoint>(query, "worldPoint", V(0.4f, 0.4f), "overlaps", Out<BoolParameter>("inside"));
			Act<Body.OverlapPoint>(query, "worldPoint", V(0.6f, 0), "overlaps", Out<BoolParameter>("outside"));
			State masked = asset.State("Masked");
			Act<Query.SetCollisionLayerMask>(masked, "layerMask", (LayerMask)~(1 << 8));
			Act<Body.Cast>(masked, "direction", V(1, 0), "maxDistance", (FloatParameter)10f, "numHits", Out<FloatParameter>("maskedCount"));

			Run();
			runner.Play("Query");
			// The pad already overlaps (distance 0), the wall is 2 away; nearest first.
			Assert.Equal(2f, runner.GetFloat("count"));
			RaycastHit2D[] hits = Hits("hits");
			Assert.Equal(new Collider2D[] { pad, wall }, new[] { hits[0].collider, hits[1].collider });
			Assert.Equal(0f, hits[0].distance);
			Assert.Equal(2f, hits[1].distance, 4);
			Near(new Vector2(2.5f, 0), hits[1].point);
			Near(new Vector2(-1, 0), hits[1].normal);
			ColliderDistance2D gap = (ColliderDistance2D)runner.GetInstance("gap");
			Assert.Equal(2f, gap.distance, 4);
			// The closest points are the body's right face at 0.5 and the wall's left face at 2.5,
			// with the normal pointing from the body to the wall.
			Near(new Vector2(0.5f, 0), gap.pointA);
			Near(new Vector2(2.5f, 0), gap.pointB);
			Near(new Vector2(1, 0), gap.normal);
			// The default filter leaves triggers out; the layer mask leaves out what is not on its layers.
			Assert.Empty((Collider2D[])runner.GetInstance("solid"));
			Assert.Equal(new Collider2D[] { pad }, (Collider2D[])runner.GetInstance("all"));
			Assert.Empty((Collider2D[])runner.GetInstance("walls"));
			Assert.Equal(0f, runner.GetFloat("wallCount"));
			Assert.True(runner.GetBool("inside"));
			Assert.False(runner.GetBool("outside"));

			// Layer 0 no longer collides with layer 8: the body's cast passes through the wall.
			runner.Play("Masked");
			Assert.Equal(1f, runner.GetFloat("maskedCount"));
		}

		[Fact]
		public void TouchingAndColliderConditionsFollowTheSceneAndTheLayerCollisionMatrix()
		{
			// The post spans x 0.4 to 1.4 and overlaps the body's right edge by 0.1; the pad
			// overlaps the body's top.
			BoxCollider2D post = Place<BoxCollider2D>("Post", 0.9f, 0, 8);
			CircleCollider2D pad = Place<CircleCollider2D>("Pad", 0, 0.8f, 9);
			pad.isTrigger = true;
			State idle = asset.State("Idle");
			State touching = asset.State("Touching");
			State apart = asset.State("Apart");
			State done = asset.State("Done");
			elbeRo.StateMachine.SerializedTransition toTouching = asset.Transition(idle, touching);
			// All three conditions on this transition hold after the first step: touching the
			// post, touching layer 9, and not touching layer 4.
			When<BodyIs.IsTouching>(toTouching, "gameObject", Self(), "collider", (ObjectParameter)post);
			When<BodyIs.IsTouchingLayers>(toTouching, "gameObject", Self(), "layerMask", (LayerMask)(1 << 9));
			When<BodyIs.IsTouchingLayers>(toTouching, "gameObject", Self(), "layerMask", (LayerMask)(1 << 4), "isTouching", false);
			// Layer 8 is set to collide with every layer but 0, so after the next step the body no
			// longer touches the post, while the pad on layer 9 still counts.
			Act<Query.SetCollisionLayerMask>(touching, "layer", 8, "layerMask", (LayerMask)~1);
			elbeRo.StateMachine.SerializedTransition toApart = asset.Transition(touching, apart);
			When<Touch.IsTouching>(toApart, "colliderA", Self(), "colliderB", (GameObjectParameter)post.gameObject, "isTouching", false);
			When<Touch.IsTouchingLayers>(toApart, "colliderA", Self(), "layerMask", (LayerMask)(1 << 8), "isTouchingLayers", false);
			When<Touch.IsTouchingLayers>(toApart, "colliderA", Self(), "layerMask", (LayerMask)(1 << 9));
			elbeRo.StateMachine.SerializedTransition toDone = asset.Transition(apart, done);
			// Done also needs the pad to be a trigger, which it already is, so only disabling the
			// post lets this transition pass.
			When<ColliderIs.IsEnabled>(toDone, "collider", (ObjectParameter)post, "isEnabled", false);
			When<ColliderIs.IsTrigger>(toDone, "collider", (ObjectParameter)pad);

			Run();
			PlayerLoop.Step();
			Assert.Equal("Touching", runner.Runtime.State.UniqueName);
			PlayerLoop.Step();
			Assert.Equal("Apart", runner.Runtime.State.UniqueName);
			PlayerLoop.Step();
			Assert.Equal("Apart", runner.Runtime.State.UniqueName);
			post.enabled = false;
			PlayerLoop.Step();
			Assert.Equal("Done", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void CastsFindTheNearestCollidersOnTheMaskedLayersAndDepths()
		{
			// A and C are on layer 0 and B on layer 8; C stands at depth z 5, while A and B are at
			// 0. Each box spans its centre ±0.5.
			BoxCollider2D a = Place<BoxCollider2D>("A", 5, 0);
			BoxCollider2D b = Place<BoxCollider2D>("B", 8, 0, 8);
			BoxCollider2D c = Place<BoxCollider2D>("C", 11, 0, 0, 5);
			State cast = asset.State("Cast");
			Act<Query.Raycast>(cast, Right("hitInfo", Out<InstanceParameter>("ray")));
			// maxDepth 1 leaves C out, so the ray collects A and then B.
			Act<Query.RaycastAll>(cast, Right("maxDepth", (FloatParameter)1f, "hits", Out<InstanceParameter>("rays")));
			// With the mask on layer 8, the line passes A and meets B's face at 7.5, which is 0.75
			// of its length of 10.
			Act<Query.Linecast>(cast, "start", V(0, 0), "end", V(10, 0), "layerMask", (LayerMask)(1 << 8), "hitInfo", Out<InstanceParameter>("line"));
			// minDepth 1 keeps only C of the three along the line.
			Act<Query.LinecastAll>(cast, "start", V(0, 0), "end", V(12, 0), "minDepth", (FloatParameter)1f, "hitInfo", Out<InstanceParameter>("lines"));
			Act<Query.BoxCast>(cast, Right("size", V(1, 1), "hitInfo", Out<InstanceParameter>("box")));
			// A unit box turned 45° reaches half its diagonal, √2/2, ahead of its centre, so it
			// meets B's face at 7.5 that much sooner.
			Act<Query.BoxCastAll>(cast, Right("size", V(1, 1), "angle", (FloatParameter)45f, "layerMask", (LayerMask)(1 << 8), "hits", Out<InstanceParameter>("boxes")));
			// A radius-0.5 circle meets A's face at 4.5 after moving 4. The CircleCastAll has no
			// depth limits and finds all three boxes.
			Act<Query.CircleCast>(cast, Right("radius", (FloatParameter)0.5f, "hitInfo", Out<InstanceParameter>("circle")));
			Act<Query.CircleCastAll>(cast, Right("radius", (FloatParameter)0.5f, "hits", Out<InstanceParameter>("circles")));
			// The 2×1 capsule reaches 1 ahead of its centre, so it meets A after 3.5; with
			// maxDistance cut to 4, the CapsuleCastAll reaches only A.
			Act<Query.CapsuleCast>(cast, Right("size", V(2, 1), "hitInfo", Out<InstanceParameter>("capsule")));
			Act<Query.CapsuleCastAll>(cast, Right("size", V(2, 1), "maxDistance", (FloatParameter)4f, "hitInfo", Out<InstanceParameter>("capsules")));
			// These rays run along world z from 10 in front. Through x 8 the ray hits B at depth
			// 0, distance 10; through x 11 it hits only C at depth 5, distance 15.
			Act<Query.GetRayIntersection>(cast, "rayOrigin", (Vector3Parameter)new Vector3(8, 0, -10), "rayDirection", (Vector3Parameter)Vector3.forward, "result", Out<InstanceParameter>("through"));
			Act<Query.GetRayIntersectionAll>(cast, "rayOrigin", (Vector3Parameter)new Vector3(11, 0.2f, -10), "rayDirection", (Vector3Parameter)Vector3.forward, "maxDistance", (FloatParameter)20f, "result", Out<InstanceParameter>("throughAll"));

			Run();
			// The runtime's own box at the origin is disabled so that casts starting there do not
			// report it.
			runner.GetComponent<BoxCollider2D>().enabled = false;
			runner.Play("Cast");
			RaycastHit2D ray = Hit("ray");
			Assert.Same(a, ray.collider);
			Assert.Equal(4.5f, ray.distance, 4);
			Assert.Equal(4.5f / 20f, ray.fraction, 4);
			Near(new Vector2(4.5f, 0), ray.point);
			Near(new Vector2(-1, 0), ray.normal);
			Assert.Equal(new Collider2D[] { a, b }, Array.ConvertAll(Hits("rays"), h => h.collider));
			Assert.Same(b, Hit("line").collider);
			Assert.Equal(0.75f, Hit("line").fraction, 4);
			Assert.Equal(new Collider2D[] { c }, Array.ConvertAll(Hits("lines"), h => h.collider));
			// The swept box's centre stops half its width before the face.
			RaycastHit2D box = Hit("box");
			Assert.Same(a, box.collider);
			Assert.Equal(4f, box.distance, 4);
			Near(new Vector2(4, 0), box.centroid);
			Near(new Vector2(4.5f, 0), box.point);
			// Turned by 45 degrees the box reaches sqrt(2)/2 ahead.
			RaycastHit2D[] boxes = Hits("boxes");
			Assert.Same(b, Assert.Single(boxes).collider);
			Assert.Equal(7.5f - Mathf.Sqrt(2f) / 2f, boxes[0].distance, 4);
			Assert.Equal(4f, Hit("circle").distance, 4);
			Assert.Equal(3, Hits("circles").Length);
			Assert.Equal(3.5f, Hit("capsule").distance, 4);
			Assert.Single(Hits("capsules"));
			RaycastHit2D through = Hit("through");
			Assert.Same(b, through.collider);
			Assert.Equal(10f, through.distance, 4);
			Assert.Equal(15f, Assert.Single(Hits("throughAll")).distance, 4);
		}

		[Fact]
		public void OverlapsContactsDistanceAndGravity()
		{
			// A spans x −0.5 to 0.5 and B, on layer 8, spans 0.4 to 1.4, so the two overlap by
			// 0.1. C is a radius-1 circle centred at (5,5).
			BoxCollider2D a = Place<BoxCollider2D>("A", 0, 0);
			BoxCollider2D b = Place<BoxCollider2D>("B", 0.9f, 0, 8);
			CircleCollider2D c = Place<CircleCollider2D>("C", 5, 5);
			c.radius = 1f;
			State overlap = asset.State("Overlap");
			// The area from x −1 to 0.2 reaches only A; widened to x 2, it also takes in B.
			Act<Query.OverlapArea>(overlap, "pointA", V(0.2f, 1), "pointB", V(-1, -1), "collider", Out<InstanceParameter>("area"));
			Act<Query.OverlapAreaAll>(overlap, "pointA", V(-1, -1), "pointB", V(2, 1), "colliders", Out<InstanceParameter>("areaAll"));
			// A 0.2 box at x 1.2 lies inside B only.
			Act<Query.OverlapBox>(overlap, "point", V(1.2f, 0), "size", V(0.2f, 0.2f), "collider", Out<ObjectParameter>("boxHit"));
			Act<Query.OverlapCapsule>(overlap, "point", V(5, 5), "size", V(1, 2), "collider", Out<ObjectParameter>("capsuleHit"));
			// C's top is at y 6. A circle at y 6.5 with radius 0.6 reaches down to 5.9 and hits;
			// one with radius 0.4 stops at 6.1 and misses.
			Act<Query.OverlapCircle>(overlap, "point", V(5, 6.5f), "radius", (FloatParameter)0.6f, "collider", Out<ObjectParameter>("circleHit"));
			Act<Query.OverlapCircle>(overlap, "point", V(5, 6.5f), "radius", (FloatParameter)0.4f, "collider", Out<ObjectParameter>("circleMiss"));
			// x 0.45 lies in the 0.1-wide overlap of A and B, so the point and small-circle
			// queries return both, and the layer 8 filter keeps only B.
			Act<Query.OverlapCircleAll>(overlap, "point", V(0.45f, 0), "radius", (FloatParameter)0.1f, "hit", Out<InstanceParameter>("circleAll"));
			// Overlapping A's collider finds B but not A itself.
			Act<Query.OverlapCollider>(overlap, "collider", (GameObjectParameter)a.gameObject, "colliders", Out<InstanceParameter>("byCollider"));
			Act<Query.OverlapPoint>(overlap, "point", V(0.45f, 0), "contactFilter", new ContactFilter2D { useLayerMask = true, layerMask = 1 << 8 }, "colliders", Out<InstanceParameter>("byPoint"));
			Act<Query.OverlapPointAll>(overlap, "point", V(0.45f, 0), "colliders", Out<InstanceParameter>("pointAll"));
			Act<Query.GetContacts>(overlap, "collider", (GameObjectParameter)a.gameObject, "contacts", Out<InstanceParameter>("contacts"));
			Act<Query.Distance>(overlap, "colliderA", (GameObjectParameter)a.gameObject, "colliderB", (GameObjectParameter)c.gameObject, "result", Out<InstanceParameter>("distance"));
			Act<Query.SetGravity>(overlap, "gravity", V(0, -20));
			Act<Query.GetGravity>(overlap, "gravity", Out<Vector2Parameter>("gravity"));

			Run();
			runner.GetComponent<BoxCollider2D>().enabled = false;
			runner.Play("Overlap");
			Assert.Same(a, runner.GetInstance("area"));
			Assert.Equal(new Collider2D[] { a, b }, (Collider2D[])runner.GetInstance("areaAll"));
			Assert.Same(b.gameObject, runner.GetObject("boxHit"));
			Assert.Same(c, runner.GetObject("capsuleHit"));
			Assert.Same(c, runner.GetObject("circleHit"));
			Assert.Null(runner.GetObject("circleMiss"));
			Assert.Equal(new Collider2D[] { a, b }, (Collider2D[])runner.GetInstance("circleAll"));
			Assert.Equal(new Collider2D[] { b }, (Collider2D[])runner.GetInstance("byCollider"));
			Assert.Equal(new Collider2D[] { b }, (Collider2D[])runner.GetInstance("byPoint"));
			Assert.Equal(new Collider2D[] { a, b }, (Collider2D[])runner.GetInstance("pointAll"));
			// B overlaps A by 0.1 from the right: the contact's normal points from B into A.
			ContactPoint2D contact = Assert.Single((ContactPoint2D[])runner.GetInstance("contacts"));
			Assert.Same(b, contact.collider);
			Assert.Same(a, contact.otherCollider);
			Assert.Equal(-0.1f, contact.separation, 4);
			Near(new Vector2(-1, 0), contact.normal);
			ColliderDistance2D distance = (ColliderDistance2D)runner.GetInstance("distance");
			Assert.False(distance.isOverlapped);
			Assert.Equal(3.5f * Mathf.Sqrt(2f), distance.distance, 4);
			Near(new Vector2(4, 4), distance.pointB);
			// Gravity is set before it is read in the same state, so the value read back is the
			// one just set.
			Near(new Vector2(0, -20), runner.GetVector2("gravity"));
		}
	}
}
