/*
 * Builds a new vector from the float parameters x, y and z and writes it to result on state entry
 * and, when everyFrame is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Set</name>
    /// <menu>Vector3/Vector3: Set</menu>
    /// <summary>Set x, y and z components of an existing vector.</summary>
    [AddComponentMenu("Vector3/Vector3: Set")]
    public sealed class Set : SerializedAction, IStateMachineAction
    {
        #region Public Fields
        [SerializeField]
        private Vector3Parameter vector;

        [SerializeField]
        private FloatParameter x;

        [SerializeField]
        private FloatParameter y;

        [SerializeField]
        private FloatParameter z;

        /// <summary>
        /// Defaults to false, so later changes to x, y or z do not reach result unless this is set.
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
            // Each float parameter fills one axis in x, y, z order, so x 1, y 2 and z 3 give (1,
            // 2, 3).
            result.Value = new UnityEngine.Vector3(x, y, z);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = new UnityEngine.Vector3(x, y, z);
            }
        }

        #endregion // Event Functions
    }
}
