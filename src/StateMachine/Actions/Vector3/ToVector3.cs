/*
 * Copies vector into result unchanged on state entry and, when everyFrame is true, on each state
 * update, so result follows the value of vector.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: ToVector3</name>
    /// <menu>Vector3/Vector3: ToVector3</menu>
    /// <summary>Swizzle a full vector</summary>
    [AddComponentMenu("Vector3/Vector3: ToVector3")]
    public sealed class ToVector3 : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter vector;

        /// <summary>
        /// Defaults to false. Set it to keep result in step with vector while the state is active.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;
        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // No components are reordered or altered: (1, 2, 3) is written as (1, 2, 3).
            result.Value = vector.Value;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = vector.Value;
            }
        }

        #endregion // Event Functions
    }
}
