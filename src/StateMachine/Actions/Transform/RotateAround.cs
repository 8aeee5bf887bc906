/*
 * Rotates the transform by angle degrees about an axis passing through a world-space point, which
 * changes both its position and its rotation. It runs on state entry and, if everyFrame is set, on
 * each update.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: RotateAround")]
    public sealed class RotateAround : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter point;

        [SerializeField]
        private Vector3Parameter axis;

        [SerializeField]
        private FloatParameter angle;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.RotateAround(point, axis, angle);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // Angles accumulate across updates, so angle is a step per update, not a target: 90 on
            // each of four updates brings the transform back to where it started.
            if (everyFrame)
            {
                Transform.RotateAround(point, axis, angle);
            }
        }
    }
}
