/*
 * Same damped easing as a plain SmoothDamp, but for angles in degrees, wrapping across 360.
 * everyFrame is on by default, so the angle keeps easing on every update. The time step comes from
 * the deltaTime parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: SmoothDampAngle")]
    public sealed class SmoothDampAngle : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter current;

        [SerializeField]
        private FloatParameter target;

        [SerializeField]
        private FloatParameter maxSpeed;

        [SerializeField]
        private FloatParameter deltaTime;

        /// <summary>
        /// Defaults to 1; this is roughly the time in seconds to reach target.
        /// </summary>
        [SerializeField]
        private FloatParameter smoothTime = 1f;

        [SerializeField]
        private bool everyFrame = true;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        /// <summary>
        /// Shared by reference between the entry call and the update calls, so the speed built on
        /// entry carries into the first update and across later entries.
        /// </summary>
        private float currentVelocity;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Easing takes the shorter arc, so going from 350 toward 10 passes through 0 rather
            // than back through 180.
            result.Value = UnityEngine.Mathf.SmoothDampAngle(current, target, ref currentVelocity,
                smoothTime, maxSpeed, deltaTime);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.SmoothDampAngle(current, target, ref currentVelocity,
                    smoothTime, maxSpeed, deltaTime);
            }
        }
    }
}
