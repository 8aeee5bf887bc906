/*
 * Copies the target Rigidbody's mass into a float parameter once, on state entry. Without a
 * Rigidbody the parameter keeps its previous value.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Mass")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-mass.html")]
    public sealed class GetMass : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter mass = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                mass.Value = Rigidbody.mass;
            }
        }
    }
}
