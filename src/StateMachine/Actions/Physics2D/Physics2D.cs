/*
 * Wraps 2D physics queries and two global 2D physics settings as state machine actions, one sealed
 * class per Unity call. Each query action runs its cast once in OnStateEnter and, when everyFrame
 * is set, again in every OnStateUpdated. Each run overwrites the output parameter, so readers
 * always see the latest query rather than an accumulated history. The inputs are serialized
 * parameter fields passed straight into the UnityEngine.Physics2D call, and they are evaluated
 * anew on every run. Defaults of layer mask -1 and infinite distance and depth limits mean an
 * unconfigured query tests every layer at any depth and range, while the two setters change global
 * physics state once on entry and have no update step.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
	/// <summary>
	/// Builds a 3D ray from two Vector3 parameters and collects every 2D collider it passes
	/// through, so the origin and direction may lie off the 2D plane, as a ray from a camera does.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: GetRayIntersectionAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.GetRayIntersectionAll.html")]
	public sealed class GetRayIntersectionAll : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector3Parameter rayOrigin;
		[SerializeField]
		private Vector3Parameter rayDirection;
		[SerializeField]
		private FloatParameter maxDistance = float.PositiveInfinity;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("An array of RaycastHit2D")]
		private InstanceParameter result;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformCast();
		}

		private void PerformCast()
		{
			// Replaces the previous array on each run; with no hits the stored array is empty
			// rather than null.
			result.Value = UnityEngine.Physics2D.GetRayIntersectionAll(new Ray(rayOrigin, rayDirection), maxDistance, layerMask);
		}
	}
	
	/// <summary>
	/// Stores the first hit on the segment from start to end as a RaycastHit2D; a miss still yields
	/// a value whose collider is null, so readers should test the collider rather than the stored
	/// value.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: Linecast")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.Linecast.html")]
	public sealed class Linecast : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter start;
		[SerializeField]
		private Vector2Parameter end;
		[SerializeField]
		private LayerMask layerMask = -1;
		/// <summary>
		/// Only colliders at a Z depth of at least this value count; negative infinity removes the
		/// lower limit, and no upper depth limit is passed by this action.
		/// </summary>
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter hitInfo;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformLineCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformLineCast();
		}

		private void PerformLineCast()
		{
			hitInfo.Value = UnityEngine.Physics2D.Linecast(start, end, layerMask.value, minDepth);
		}
	}

	/// <summary>
	/// Same segment test as Linecast, but every hit is stored as an array, which is empty when
	/// nothing lies on the segment.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: LinecastAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.LinecastAll.html")]
	public sealed class LinecastAll : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter start;
		[SerializeField]
		private Vector2Parameter end;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of RaycastHit2D")]
		private InstanceParameter hitInfo;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformLineCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformLineCast();
		}

		private void PerformLineCast()
		{
			hitInfo.Value = UnityEngine.Physics2D.LinecastAll(start, end, layerMask.value, minDepth);
		}
	}

	/// <summary>
	/// Tests the axis-aligned rectangle with opposite corners pointA and pointB, in either diagonal
	/// order, and stores one overlapping Collider2D, or null when nothing overlaps.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapArea")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapArea.html")]
	public sealed class OverlapArea : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter pointA;
		[SerializeField]
		private Vector2Parameter pointB;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		/// <summary>
		/// Together with minDepth this bounds the Z range tested; the infinite defaults accept
		/// colliders at any depth.
		/// </summary>
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter collider;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapArea();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapArea();
		}

		private void PerformOverlapArea()
		{
			collider.Value = UnityEngine.Physics2D.OverlapArea(pointA, pointB, layerMask.value, minDepth, maxDepth);
		}
	}

	/// <summary>
	/// Same rectangle test as OverlapArea, storing all overlapping colliders as an array; an empty
	/// array means no overlap.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapAreaAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapAreaAll.html")]
	public sealed class OverlapAreaAll : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter pointA;
		[SerializeField]
		private Vector2Parameter pointB;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of Collider2D.")]
		private InstanceParameter colliders;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapArea();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapArea();
		}

		private void PerformOverlapArea()
		{
			colliders.Value = UnityEngine.Physics2D.OverlapAreaAll(pointA, pointB, layerMask.value, minDepth, maxDepth);
		}
	}
	
	/// <summary>
	/// Unlike the other single-result overlaps, this stores the GameObject of the hit collider
	/// rather than the Collider2D, so readers of the result receive a GameObject.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapBox")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapBox.html")]
	public sealed class OverlapBox : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter point;
		[SerializeField]
		private Vector2Parameter size;
		/// <summary>
		/// Rotation of the box in degrees around its centre at point.
		/// </summary>
		[SerializeField]
		private FloatParameter angle;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is a Collider2D.")]
		private ObjectParameter collider;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapBox();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapBox();
		}

		private void PerformOverlapBox()
		{
			Collider2D hitCollider = UnityEngine.Physics2D.OverlapBox(point, size, angle, layerMask, minDepth, maxDepth);
			// Testing for null first avoids reading gameObject from a missing collider; with no
			// hit the parameter is cleared to null instead of keeping the object from the previous
			// run.
			collider.Value = hitCollider != null ? hitCollider.gameObject : null;
		}
	}

	/// <summary>
	/// Stores the overlapping Collider2D itself, not its GameObject, even though the output is an
	/// ObjectParameter like OverlapBox's.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapCapsule")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapCapsule.html")]
	public sealed class OverlapCapsule : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter point;
		[SerializeField]
		private Vector2Parameter size;
		/// <summary>
		/// Chooses whether the rounded ends of the capsule lie along the vertical or the horizontal
		/// axis of size.
		/// </summary>
		[SerializeField]
		private CapsuleDirection2D capsuleDirection;
		[SerializeField]
		private FloatParameter angle;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private QueryTriggerInteraction queryTrigger;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private ObjectParameter collider;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapCapsule();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapCapsule();
		}

		private void PerformOverlapCapsule()
		{
			collider.Value = UnityEngine.Physics2D.OverlapCapsule(point, size, capsuleDirection, angle, layerMask.value, minDepth, maxDepth);
		}
	}

	/// <summary>
	/// Stores one collider lying within radius of point, or null when none does.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapCircle")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapCircle.html")]
	public sealed class OverlapCircle : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter point;
		/// <summary>
		/// Radius in world units around point; a radius of zero reduces the test to the single
		/// point.
		/// </summary>
		[SerializeField]
		private FloatParameter radius;
		[SerializeField]
		private FloatParameter angle;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is a collider.")]
		private ObjectParameter collider;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapCircle();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapCircle();
		}

		private void PerformOverlapCircle()
		{
			collider.Value = UnityEngine.Physics2D.OverlapCircle(point, radius, layerMask.value, minDepth, maxDepth);
		}
	}
	
	/// <summary>
	/// Same circle test as OverlapCircle, storing every collider found as an array of Collider2D.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapCircleAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapCircleAll.html")]
	public sealed class OverlapCircleAll : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter point;
		[SerializeField]
		private FloatParameter radius;
		[SerializeField]
		private FloatParameter angle;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is a list of Collider2D.")]
		private InstanceParameter hit;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapCircle();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapCircle();
		}

		private void PerformOverlapCircle()
		{
			hit.Value = UnityEngine.Physics2D.OverlapCircleAll(point, radius, layerMask.value, minDepth, maxDepth);
		}
	}

	/// <summary>
	/// Finds colliders overlapping the Collider2D on the chosen GameObject, filtered by
	/// contactFilter, and stores them as an array sized exactly to the number found.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapCollider")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapCollider.html")]
	public sealed class OverlapCollider : SerializedAction, IStateMachineAction
	{
		/// <summary>
		/// Size of the buffer handed to the physics call; overlaps beyond 32 are not reported.
		/// </summary>
		private const int maxResults = 32;

		[SerializeField]
		private GameObjectParameter collider;
		[SerializeField]
		private ContactFilter2D contactFilter;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is a collider.")]
		private InstanceParameter colliders;

		/// <summary>
		/// Looked up once per state entry and reused by every update, so a change to the collider
		/// parameter during the state takes effect only on the next entry.
		/// </summary>
		private Collider2D cachedCollider;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Has to run before the first query, because PerformOverlapCollider reads
			// cachedCollider rather than the parameter.
			cachedCollider = collider.Value.GetComponent<Collider2D>();
			PerformOverlapCollider();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapCollider();
		}

		private void PerformOverlapCollider()
		{
			// A fresh buffer on each call means an array already handed to the result is never
			// overwritten by a later query.
			Collider2D[] colliderResults = new Collider2D[maxResults];
			int count = UnityEngine.Physics2D.OverlapCollider(cachedCollider, contactFilter, colliderResults);
			// Trims the buffer to the count written, so 3 overlaps give a length-3 array and none
			// gives an empty one, and unused null slots never reach the result.
			System.Array.Resize(ref colliderResults, count);
			colliders.Value = colliderResults;
		}
	}
	
	/// <summary>
	/// Point test filtered by contactFilter, using the same 32-slot buffer and trim as
	/// OverlapCollider.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapPoint")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapPoint.html")]
	public sealed class OverlapPoint : SerializedAction, IStateMachineAction
	{
		private const int maxResults = 32;

		[SerializeField]
		private Vector2Parameter point;
		[SerializeField]
		private ContactFilter2D contactFilter;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is a collider.")]
		private InstanceParameter colliders;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapPoint();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapPoint();
		}

		private void PerformOverlapPoint()
		{
			Collider2D[] colliderResults = new Collider2D[maxResults];
			// The call fills the buffer from index 0 and returns how many colliders it wrote, at
			// most the buffer length of 32.
			int count = UnityEngine.Physics2D.OverlapPoint(point, contactFilter, colliderResults);
			System.Array.Resize(ref colliderResults, count);
			colliders.Value = colliderResults;
		}
	}

	/// <summary>
	/// Layer-mask and depth version of the point test; its result array has no 32-entry cap.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: OverlapPointAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.OverlapPointAll.html")]
	public sealed class OverlapPointAll : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter point;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of Collider2D.")]
		private InstanceParameter colliders;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformOverlapPoint();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformOverlapPoint();
		}

		private void PerformOverlapPoint()
		{
			colliders.Value = UnityEngine.Physics2D.OverlapPointAll(point, layerMask.value, minDepth, maxDepth);
		}
	}
	
	/// <summary>
	/// Casts a 2D ray and stores the first hit as a RaycastHit2D; on a miss the stored hit has a
	/// null collider.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: Raycast")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.Raycast.html")]
	public sealed class Raycast : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter origin;
		[SerializeField]
		private Vector2Parameter direction;
		/// <summary>
		/// Infinity leaves the ray unbounded; a finite value stops the cast at that distance from
		/// origin.
		/// </summary>
		[SerializeField]
		private FloatParameter maxDistance = float.PositiveInfinity;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private InstanceParameter hitInfo;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformRayCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformRayCast();
		}

		private void PerformRayCast()
		{
			hitInfo.Value = UnityEngine.Physics2D.Raycast(origin, direction, maxDistance, layerMask.value, minDepth, maxDepth);
		}
	}
	
	/// <summary>
	/// Casts the same ray as Raycast but stores every hit along it as an array, empty when nothing
	/// is hit.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: RaycastAll")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.RaycastAll.html")]
	public sealed class RaycastAll : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter origin;
		[SerializeField]
		private Vector2Parameter direction;
		[SerializeField]
		private FloatParameter maxDistance = float.PositiveInfinity;
		[SerializeField]
		private LayerMask layerMask = -1;
		[SerializeField]
		private FloatParameter minDepth = float.NegativeInfinity;
		[SerializeField]
		private FloatParameter maxDepth = float.PositiveInfinity;
		[SerializeField]
		private bool everyFrame;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of RaycastHit2D")]
		private InstanceParameter hits;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			PerformRayCast();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			if (everyFrame)
				PerformRayCast();
		}

		private void PerformRayCast()
		{
			hits.Value = UnityEngine.Physics2D.RaycastAll(origin, direction, maxDistance, layerMask.value, minDepth, maxDepth);
		}
	}
	
	/// <summary>
	/// On entry replaces, in the global 2D collision matrix, the set of layers that layer collides
	/// with by layerMask; this action never restores the previous set.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: Set Collision LayerMask")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.SetCollisionLayerMask.html")]
	public sealed class SetCollisionLayerMask : SerializedAction, IStateMachineAction
	{
		/// <summary>
		/// Layer index, 0 to 31, whose collision set is replaced.
		/// </summary>
		[SerializeField]
		[LayerField]
		private int layer;
		[SerializeField]
		[LayerField]
		private LayerMask layerMask;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			UnityEngine.Physics2D.SetLayerCollisionMask(layer, layerMask.value);
		}
	}
	
	/// <summary>
	/// Sets the global 2D gravity vector once on entry, affecting every 2D rigidbody in the scene;
	/// nothing here restores the old value when the state exits.
	/// </summary>
	[AddComponentMenu("Physics2D/Physics2D: Set Gravity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D-gravity.html")]
	public sealed class SetGravity : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		private Vector2Parameter gravity;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			UnityEngine.Physics2D.gravity = gravity;
		}
	}
}
