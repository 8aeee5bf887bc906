/*
 * On state entry, lists the colliders overlapping the body's own colliders, filtered by a
 * serialized ContactFilter2D. It stores both the collider array and its length in parameters.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.OverlapCollider.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: OverlapCollider")]
	public sealed class OverlapCollider : AbstractRigidbody2DAction
	{
		/// <summary>
		/// Size of the buffer handed to the query, which caps how many colliders a single call can
		/// report.
		/// </summary>
		private const int MaxOverlaps = 64;

		[SerializeField]
		private ContactFilter2D contactFilter;
    
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		[Tooltip("The result is an array of Collider2D")]
		private InstanceParameter overlappedColliders;
    
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private FloatParameter numOverlaps = Mathf.Infinity;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Collider2D[] results = new Collider2D[MaxOverlaps];
				int count = Rigidbody2D.OverlapCollider(contactFilter, results);
				// Trims the buffer to the reported count. For example, 3 hits shrink the 64-slot
				// array to length 3, and no hits give an empty array.
				System.Array.Resize(ref results, count);
				// The int count is stored in a float parameter.
				numOverlaps.Value = count;
				overlappedColliders.Value = results;
			}
		}
	}
}
