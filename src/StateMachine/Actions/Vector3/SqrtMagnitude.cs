/*
 * Writes the squared length of vector to the float result on state entry and, when everyFrame is
 * true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Get Sqrt Magnitude</name>
    /// <menu>Vector3/Vector3: Get Sqrt Magnitude</menu>
    /// <summary>Gets a vector's squared magnitude.</summary>
    [AddComponentMenu("Vector3/Vector3: Get Sqrt Magnitude")]
    public sealed class SqrtMagnitude : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter vector;

        /// <summary>
        /// Defaults to false, leaving result at its entry value.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;
        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // The sum of the squared components with no square root taken: (3, 4, 0) gives 25, not
            // 5, so compare it against squared thresholds.
            result.Value = vector.Value.sqrMagnitude;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = vector.Value.sqrMagnitude;
            }
        }

        #endregion // Event Functions
    }
}
