using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Distance")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.Distance.html")]
	public sealed class Distance : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(ClassType = typeof(Collider2D))]
		private ObjectParameter collider = default;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is of type ColliderDistance2D")]
		private InstanceParameter colliderDistance2D = default;

		/// <summary>
		/// On state entry, measures the distance between the target Rigidbody2D's colliders and a
		/// chosen Collider2D, and stores the ColliderDistance2D result.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody2D)
			{
				// The as cast gives null when the stored object is not a Collider2D.
				colliderDistance2D.Value = Rigidbody2D.Distance(collider.Value as Collider2D);
			}
		}
	}
}
