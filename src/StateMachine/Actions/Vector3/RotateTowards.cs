/*
 * Turns the vector from toward to by at most maxRadiansDelta of angle, while changing its length
 * by at most maxMagnitudeDelta. The outcome is written to result on state entry and, when
 * everyFrame is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: RotateTowards</name>
    /// <menu>Vector3/Vector3: RotateTowards</menu>
    /// <summary>Rotates a vector /current/ towards /target/.</summary>
    [AddComponentMenu("Vector3/Vector3: RotateTowards")]
    public sealed class RotateTowards : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter from;

        [SerializeField]
        private Vector3Parameter to;

        /// <summary>
        /// An angle in radians per call, not degrees, and not scaled by delta time.
        /// </summary>
        [SerializeField]
        private FloatParameter maxRadiansDelta;

        [SerializeField]
        private FloatParameter maxMagnitudeDelta;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        [SerializeField]
        private bool everyFrame = true;
        #endregion // Public Fields

        #region Event Functions

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // From (1, 0, 0) toward (0, 2, 0), which are 90 degrees apart, 1.571 radians and 0.5
            // reach the direction and move the length from 1 to 1.5, giving (0, 1.5, 0).
            result.Value = UnityEngine.Vector3.RotateTowards(
                from,
                to,
                maxRadiansDelta,
                maxMagnitudeDelta
            );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.RotateTowards(
                    from,
                    to,
                    maxRadiansDelta,
                    maxMagnitudeDelta
                );
            }
        }

        #endregion // Event Functions
    }
}
