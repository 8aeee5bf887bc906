/*
 * Interpolates spherically from a to b by a factor of delta time times smooth with no limit on the
 * factor, writing result on state entry and, while everyFrame is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: SlerpUnclamped</name>
    /// <menu>Vector3/Vector3: SlerpUnclamped</menu>
    /// <summary>Spherically interpolates between two vectors.</summary>
    [AddComponentMenu("Vector3/Vector3: SlerpUnclamped")]
    public sealed class SlerpUnclamped : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter a;

        [SerializeField]
        private Vector3Parameter b;

        [SerializeField]
        private FloatParameter smooth;

        /// <summary>
        /// True uses Time.unscaledDeltaTime, so a Time.timeScale of 0 does not stop the factor.
        /// </summary>
        [SerializeField]
        private bool unscaled;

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
            // A factor above 1 keeps turning past b instead of stopping at it, and a negative
            // factor turns away from b.
            result.Value = UnityEngine.Vector3.SlerpUnclamped(
                a,
                b,
                (unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime) * smooth
            );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.SlerpUnclamped(
                    a,
                    b,
                    (unscaled ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime) * smooth
                );
            }
        }

        #endregion // Event Functions
    }
}
