/*
 * Takes the component-wise maximum of a and b into result on state entry. It repeats this on each
 * state update only when everyFrame is true.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Max</name>
    /// <menu>Vector3/Vector3: Max</menu>
    /// <summary>Returns a vector that is made from the largest components of two vectors.</summary>
    [AddComponentMenu("Vector3/Vector3: Max")]
    public sealed class Max : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter a;

        [SerializeField]
        private Vector3Parameter b;

        /// <summary>
        /// Defaults to false, so without it the result stays at its entry value.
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
            // Each axis is chosen on its own: (1, 5, -2) and (3, 0, -4) give (3, 5, -2), which
            // need not equal either input.
            result.Value = UnityEngine.Vector3.Max(a, b);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.Max(a, b);
            }
        }

        #endregion // Event Functions
    }
}
