/*
 * Copies the target Rigidbody's sleep threshold into a float parameter once, on state entry. This
 * is the energy level below which the body may go to sleep. Without a Rigidbody the parameter is
 * left unchanged.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Sleep Threshold")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-sleepThreshold.html")]
    public sealed class GetSleepThreshold : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter sleepThreshold = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                sleepThreshold.Value = Rigidbody.sleepThreshold;
            }
        }
    }
}
