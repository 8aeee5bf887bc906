/*
 * Writes a unit-length copy of vector into result on state entry and, when everyFrame is true, on
 * each state update. The input parameter is only read.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Normalize</name>
    /// <menu>Vector3/Vector3: Normalize</menu>
    /// <summary>Returns this vector with a magnitude of 1.</summary>
    [AddComponentMenu("Vector3/Vector3: Normalize")]
    public sealed class Normalize : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter vector;

        /// <summary>
        /// Defaults to false, so only the entry value is written.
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
            // (3, 4, 0) becomes (0.6, 0.8, 0). Unity returns the zero vector for a zero or
            // near-zero input instead of dividing by its length.
            result.Value = vector.Value.normalized;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = vector.Value.normalized;
            }
        }

        #endregion // Event Functions
    }
}
