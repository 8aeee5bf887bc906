/*
 * Passes when Debug.isDebugBuild equals the serialized flag. The default true holds in development
 * builds and in the editor; false holds in release builds.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Debugging
{
    [AddComponentMenu("Debug/Debug: Is Debug Build")]
    public sealed class IsDebugBuild : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool isDebugBuild = true;

        public override bool Validate()
        {
            return UnityEngine.Debug.isDebugBuild.Equals(isDebugBuild);
        }
    }
}
