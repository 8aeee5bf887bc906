/*
 * Counts the application as a web player only when Application.platform is
 * RuntimePlatform.WebGLPlayer. The condition passes when that result equals the serialized
 * isWebPlayer flag.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Application
{
    [AddComponentMenu("Application/Application: Is Web Player")]
    public sealed class IsWebPlayer : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool isWebPlayer = true;

        public override bool Validate()
        {
            return (UnityEngine.Application.platform == RuntimePlatform.WebGLPlayer).Equals(isWebPlayer);
        }
    }
}
