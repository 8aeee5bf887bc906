/*
 * Scales vector a by the float multiplier into result on state entry and, when everyFrame is true,
 * on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Multiply</name>
    /// <menu>Vector3/Vector3: Multiply</menu>
    /// <summary>Multiplies a vector by a number.</summary>
    [AddComponentMenu("Vector3/Vector3: Multiply")]
    public sealed class Multiply : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter a;

        [SerializeField]
        private FloatParameter multiplier;

        /// <summary>
        /// Defaults to false, leaving result at its entry value.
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
            // Every component is multiplied by the same number: (1, 2, 3) times 2 gives (2, 4, 6).
            // A multiplier of 0 gives the zero vector, and a negative value flips the direction.
            result.Value = a.Value * multiplier;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = a.Value * multiplier;
            }
        }

        #endregion // Event Functions
    }
}
