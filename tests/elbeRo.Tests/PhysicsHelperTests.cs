/*
 * Tests the physics helper components on GameObjects built in code and driven directly. Collision
 * and trigger delegates receive messages sent by name, and the test checks which callbacks they
 * pass on. The mesh combiner is checked right after it is added, so its merge must already have
 * run. The anchor is checked after stepping the engine's player loop. Each test builds every
 * object it touches, and positions are chosen so the expected vertices and bounds can be traced by
 * hand.
 */
using System.Collections.Generic;
using elbeRo.General;
using elbeRo.Physics;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class PhysicsHelperTests : EngineTest
	{
		/// <summary>
		/// Builds a collider that differs only in the layer, tag and trigger flag the delegates
		/// filter on. The recorded callbacks report its object name.
		/// </summary>
		static Collider Body(string name, int layer, string tag, bool isTrigger = false)
		{
			GameObject go = new GameObject(name) { layer = layer, tag = tag };
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.isTrigger = isTrigger;
			return box;
		}

		[Fact]
		public void CollisionAndTriggerDelegatesPassOnlyMatchingLayerOrTag()
		{
			GameObject self = new GameObject("Self");
			CollisionDelegate collisions = self.AddComponent<CollisionDelegate>();
			TriggerDelegate triggers = self.AddComponent<TriggerDelegate>();
			// Both delegates accept layer 8 or the tag Enemy. The expected list shows that a match
			// on either one is enough.
			collisions.targetLayerMask = triggers.targetLayerMask = 1 << 8;
			collisions.targetTag = triggers.targetTag = "Enemy";
			// This field is set by name through the generic base type. With it on, the trigger
			// collider Volume below is dropped even though it matches both layer and tag.
			Start.AssetBuilder.Set<AbstractTriggerDelegate<Collider>>(triggers, "ignoreTrigger", true);
			List<string> seen = new List<string>();
			collisions.CollisionEnter += c => seen.Add("enter " + c.gameObject.name);
			collisions.CollisionExit += c => seen.Add("exit " + c.gameObject.name);
			triggers.TriggerStay += c => seen.Add("stay " + c.name);

			Collider onLayer = Body("OnLayer", 8, "Untagged"), tagged = Body("Tagged", 0, "Enemy"), neither = Body("Neither", 0, "Untagged");
			// Each candidate gets an enter and then a stay, so the expected list interleaves them
			// per collider. Neither matches neither filter and leaves no entry.
			foreach (Collider other in new[] { onLayer, tagged, neither })
			{
				self.SendMessage("OnCollisionEnter", new Collision(other));
				self.SendMessage("OnTriggerStay", other);
			}
			self.SendMessage("OnTriggerStay", Body("Volume", 8, "Enemy", true));
			// The filters are read when each message arrives. With an empty mask and an empty tag
			// nothing matches, so the exit for OnLayer is never reported.
			collisions.targetLayerMask = 0;
			collisions.targetTag = string.Empty;
			self.SendMessage("OnCollisionExit", new Collision(onLayer));

			Assert.Equal(new[] { "enter OnLayer", "stay OnLayer", "enter Tagged", "stay Tagged" }, seen);
		}

		[Fact]
		public void CombineMeshColliderMergesChildMeshesIntoOneColliderOnAwake()
		{
			Mesh triangle = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up }, triangles = new[] { 0, 1, 2 } };
			GameObject root = new GameObject("Root");
			root.transform.position = new Vector3(100, 0, 0);
			GameObject arm = new GameObject("Arm");
			arm.transform.SetParent(root.transform, false);
			arm.transform.localPosition = new Vector3(0, 2, 0);
			GameObject hand = new GameObject("Hand");
			hand.transform.SetParent(arm.transform, false);
			hand.transform.localPosition = new Vector3(1, 0, 0);
			MeshCollider armCollider = arm.AddComponent<MeshCollider>();
			MeshCollider handCollider = hand.AddComponent<MeshCollider>();
			armCollider.sharedMesh = handCollider.sharedMesh = triangle;

			root.AddComponent<CombineMeshCollider>();

			MeshCollider combined = root.GetComponent<MeshCollider>();
			Assert.False(armCollider.enabled || handCollider.enabled);
			Assert.True(combined.enabled);
			// Vertices are in the root's local space, so the root's x of 100 is not baked in. The
			// arm adds (0,2,0) to the triangle. The hand adds (0,2,0) plus its own (1,0,0).
			Assert.Equal(new[] { new Vector3(0, 2, 0), new Vector3(1, 2, 0), new Vector3(0, 3, 0), new Vector3(1, 2, 0), new Vector3(2, 2, 0), new Vector3(1, 3, 0) },
				combined.sharedMesh.vertices);
			// The hand's indices are shifted by the arm's three vertices.
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, combined.sharedMesh.triangles);
			// The local extent is x 0..2 and y 2..3, which gives a centre of (1,2.5,0). Adding the
			// root's x of 100 gives the world centre.
			Assert.Equal(new Vector3(101, 2.5f, 0), combined.bounds.center);
		}

		[Fact]
		public void CombineMeshColliderKeepsItsOwnMeshInPlaceAndOtherCollidersOn()
		{
			Mesh triangle = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up }, triangles = new[] { 0, 1, 2 } };
			GameObject root = new GameObject("Root");
			root.transform.position = new Vector3(100, 0, 0);
			GameObject hand = new GameObject("Hand");
			hand.transform.SetParent(root.transform, false);
			hand.transform.localPosition = new Vector3(0, 2, 0);
			BoxCollider box = hand.AddComponent<BoxCollider>();
			MeshCollider handCollider = hand.AddComponent<MeshCollider>();
			MeshCollider rootCollider = root.AddComponent<MeshCollider>();
			rootCollider.sharedMesh = handCollider.sharedMesh = triangle;

			root.AddComponent<CombineMeshCollider>();

			// The root already had a MeshCollider, so the combined one is the second MeshCollider
			// on it.
			MeshCollider combined = root.GetComponents<MeshCollider>()[1];
			Assert.False(rootCollider.enabled || handCollider.enabled);
			Assert.True(box.enabled);
			// The root's own triangle comes first and stays unshifted. The hand's triangle
			// follows, lifted by 2 on y. The BoxCollider is not a mesh, so it stays enabled.
			Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 2, 0), new Vector3(1, 2, 0), new Vector3(0, 3, 0) },
				combined.sharedMesh.vertices);
		}

		[Fact]
		public void AnchorTransformFollowsItsTargetsPositionAndRotation()
		{
			GameObject target = new GameObject("Target");
			AnchorTransform anchor = new GameObject("Follower").AddComponent<AnchorTransform>();
			anchor.target = target.transform;
			anchor.linkType = AnchorTransform.AnchorType.Position | AnchorTransform.AnchorType.Rotation;
			anchor.updateType = AnchorTransform.UpdateType.LateUpdate;
			// This runs one frame before the target moves, so the follow checked below happens in
			// a later LateUpdate.
			PlayerLoop.Step();

			target.transform.position = new Vector3(3, 4, 5);
			target.transform.rotation = Quaternion.Euler(0, 45, 0);
			PlayerLoop.Step();
			Assert.Equal(new Vector3(3, 4, 5), anchor.transform.position);
			Assert.True(Quaternion.Euler(0, 45, 0) == anchor.transform.rotation);
		}
	}
}
