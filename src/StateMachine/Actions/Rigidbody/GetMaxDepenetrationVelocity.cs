/*
 * Copies the target Rigidbody's maximum depenetration velocity into a float parameter once, on
 * state entry. This is the speed cap used when pushing the body out of overlaps. Without a
 * Rigidbody the parameter is left unchanged.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Max Depenetration Velocity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-maxDepenetrationVelocity.html")]
    public sealed class GetMaxDepenetrationVelocity : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter maxDepenetrationVelocity = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                maxDepenetrationVelocity.Value = Rigidbody.maxDepenetrationVelocity;
            }
        }
    }
}
