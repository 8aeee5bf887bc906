/*
 * Copies an Animator float parameter into a referenced FloatParameter. The name hash is computed
 * by the base class on state entry. The copy runs on entry and, when the base class's every-frame
 * flag is set, on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Returns the value of a float parameter
    /// </summary>
    [AddComponentMenu("Animator/Animator: Get Float")]
    public sealed class GetFloat : AbstractAnimatorParameterAction {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            result.Value = animator.GetFloat(parameterNameHash);
        }
    }
}
