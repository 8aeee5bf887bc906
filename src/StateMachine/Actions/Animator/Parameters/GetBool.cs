/*
 * Copies an Animator bool parameter into a referenced BoolParameter. The name hash is computed by
 * the base class on state entry. The copy runs on entry and, when the base class's every-frame
 * flag is set, on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Returns the value of a boolean parameter
    /// </summary>
    [AddComponentMenu("Animator/Animator: Get Bool")]
    public sealed class GetBool : AbstractAnimatorParameterAction {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private BoolParameter result;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            result.Value = animator.GetBool(parameterNameHash);
        }
    }
}
