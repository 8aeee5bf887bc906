/*
 * Multiplies a and b axis by axis into result on state entry and, while everyFrame is true, on
 * each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Scale</name>
    /// <menu>Vector3/Vector3: Scale</menu>
    /// <summary>Multiplies two vectors componentwise.</summary>
    [AddComponentMenu("Vector3/Vector3: Scale")]
    public sealed class Scale : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter a;

        [SerializeField]
        private Vector3Parameter b;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        /// <summary>
        /// Defaults to true, so the product follows changes to a and b on every update.
        /// </summary>
        [SerializeField]
        private bool everyFrame = true;
        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // This is not a dot or cross product: (1, 2, 3) scaled by (2, 0, -1) gives (2, 0, -3).
            result.Value = UnityEngine.Vector3.Scale(a, b);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.Scale(a, b);
            }
        }

        #endregion // Event Functions
    }
}
