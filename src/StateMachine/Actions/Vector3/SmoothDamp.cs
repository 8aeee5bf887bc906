/*
 * Eases current toward target with Unity's damped spring, writing the next position to result on
 * state entry and, while everyFrame is true, on each state update. Both calls share the velocity
 * field, which the library updates in place, so each step continues from the speed the previous
 * one left.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Actions.Vector3
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <name>Vector3: SmoothDamp</name>
    /// <menu>Vector3/Vector3: SmoothDamp</menu>
    /// <summary>Gradually changes a vector towards a desired goal over time.</summary>
    [AddComponentMenu("Vector3/Vector3: SmoothDamp")]
    public sealed class SmoothDamp : SerializedAction, IStateMachineAction
    {
        #region Private Fields
        /// <summary>
        /// Persists on this instance across updates and across state entries. Only the SmoothDamp
        /// calls write it.
        /// </summary>
        private UnityEngine.Vector3 currentVelocity;
        #endregion // Private Fields

        #region Public Fields
        [SerializeField]
        private Vector3Parameter current;

        [SerializeField]
        private Vector3Parameter target;

        /// <summary>
        /// Roughly the time taken to reach target; smaller values arrive faster.
        /// </summary>
        [SerializeField]
        private FloatParameter smoothTime;

        /// <summary>
        /// The upper bound on speed that the library uses to limit each step.
        /// </summary>
        [SerializeField]
        private FloatParameter maxSpeed;

        /// <summary>
        /// Supplied as a parameter rather than read from Time, so its value decides how far each
        /// call advances.
        /// </summary>
        [SerializeField]
        private FloatParameter deltaTime;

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
            result.Value = UnityEngine.Vector3.SmoothDamp(
                current,
                target,
                ref currentVelocity,
                smoothTime,
                maxSpeed,
                deltaTime
            );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Vector3.SmoothDamp(
                    current,
                    target,
                    ref currentVelocity,
                    smoothTime,
                    maxSpeed,
                    deltaTime
                );
            }
        }

        #endregion // Event Functions
    }
}
