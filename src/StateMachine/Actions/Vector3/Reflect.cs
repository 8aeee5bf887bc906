/*
 * Mirrors direction off the surface described by normal and writes the reflected vector to result
 * on state entry and, when everyFrame is true, on each state update.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: Reflect</name>
    /// <menu>Vector3/Vector3: Reflect</menu>
    /// <summary>Returns the reflection vector given a direction and a normal vector</summary>
    [AddComponentMenu("Vector3/Vector3: Reflect")]
    public sealed class Reflect : SerializedAction, IStateMachineAction
    {
        #region Public Fields

        [SerializeField]
        private Vector3Parameter direction;

        /// <summary>
        /// Should be unit length. The formula is direction - 2 * dot(normal, direction) * normal,
        /// so a longer normal scales the correction.
        /// </summary>
        [SerializeField]
        private Vector3Parameter normal;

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
            // (1, -1, 0) off normal (0, 1, 0) gives (1, 1, 0): the part along the normal flips and
            // the rest stays.
            result.Value = UnityEngine.Vector3.Reflect(direction, normal);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.Reflect(direction, normal);
            }
        }

        #endregion // Event Functions
    }
}
