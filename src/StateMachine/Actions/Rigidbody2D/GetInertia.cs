/*
 * Stores the body's rotational inertia, which is a single float in 2D, in the inertiaTensor
 * parameter once per state entry.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-inertia.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Inertia")]
	public sealed class GetInertia : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter inertiaTensor;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Without a body the parameter keeps whatever it held before entry.
			if (Rigidbody2D)
			{
				inertiaTensor.Value = Rigidbody2D.inertia;
			}
		}
	}
}
