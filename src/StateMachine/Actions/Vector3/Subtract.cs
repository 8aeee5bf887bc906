/*
 * Writes a minus b into result on state entry and, when everyFrame is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Subtract</name>
    /// <menu>Vector3/Vector3: Subtract</menu>
    /// <summary>Subtracts one Vector3 from another.</summary>
    [AddComponentMenu("Vector3/Vector3: Subtract")]
    public sealed class Subtract : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter a;

        [SerializeField]
        private Vector3Parameter b;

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
            // Order matters: (5, 2, 1) minus (1, 1, 1) gives (4, 1, 0), and swapping a and b
            // negates it. The difference a - b points from b to a.
            result.Value = a.Value - b.Value;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = a.Value - b.Value;
            }
        }

        #endregion // Event Functions
    }
}
