/*
 * Copies an Animator integer parameter into a referenced IntParameter. The name hash is computed
 * by the base class on state entry. The copy runs on entry and, when the base class's every-frame
 * flag is set, on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Returns the value of a integer parameter
    /// </summary>
    [AddComponentMenu("Animator/Animator: Get Int")]
    public sealed class GetInt : AbstractAnimatorParameterAction {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter result;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            result.Value = animator.GetInteger(parameterNameHash);
        }
    }
}
