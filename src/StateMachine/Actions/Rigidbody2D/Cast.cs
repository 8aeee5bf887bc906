/*
 * On state entry, casts the target Rigidbody2D's colliders along a direction and stores the hits
 * and how many there were. At most 64 hits are collected; the buffer is trimmed to the real count
 * before it is stored.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Cast")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.Cast.html")]
	public sealed class Cast : AbstractRigidbody2DAction
	{
		/// <summary>
		/// Size of the hit buffer; any hits beyond 64 are dropped.
		/// </summary>
		private const int MaxHits = 64;

		[SerializeField]
		private Vector2Parameter direction = default;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		[Tooltip("The result is an array of RaycastHit2D")]
		private InstanceParameter results = default;
		[SerializeField]
		private FloatParameter maxDistance = float.PositiveInfinity;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private FloatParameter numHits = float.PositiveInfinity;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody2D)
			{
				// A new buffer is created on each entry, so the array stored earlier is not
				// overwritten.
				RaycastHit2D[] hits = new RaycastHit2D[MaxHits];
				// Cast fills the buffer from the start and returns how many entries it wrote.
				int count = Rigidbody2D.Cast(direction, hits, maxDistance);
				// For example, with 3 hits the 64-slot buffer is cut to length 3; with 0 hits it
				// becomes an empty array.
				System.Array.Resize(ref hits, count);
				numHits.Value = count;
				results.Value = hits;
			}
		}
	}
}
