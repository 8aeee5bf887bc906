/*
 * Writes the constant (1, 0, 0) into the result parameter each time the state is entered. There is
 * no update handler, so the value is set once per entry and is not rewritten while the state stays
 * active.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Right</name>
    /// <menu>Vector3/Vector3: Right</menu>
    /// <summary>Vector with components (1, 0, 0).</summary>
    [AddComponentMenu("Vector3/Vector3: Right")]
    public sealed class Right : SerializedAction, IStateMachineAction
    {
        #region Public Fields

        /// <summary>
        /// This is the only field. The attribute limits it to a parameter reference, and that
        /// reference receives the constant.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // Do the action.
            result.Value = UnityEngine.Vector3.right;
        }
        #endregion // Event Functions
    }
}
