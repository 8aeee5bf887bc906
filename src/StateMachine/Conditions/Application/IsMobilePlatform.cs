/*
 * Passes when Application.isMobilePlatform equals the serialized isMobilePlatform flag. Leave the
 * default true to match mobile targets, or set it to false to match every other target.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Application
{
    [AddComponentMenu("Application/Application: Is Mobile Platform")]
    public sealed class IsMobilePlatform : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool isMobilePlatform = true;

        public override bool Validate()
        {
            return UnityEngine.Application.isMobilePlatform.Equals(isMobilePlatform);
        }
    }
}
