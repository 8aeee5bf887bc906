/*
 * Applies an Euler rotation in degrees to the transform on state entry and, with everyFrame, again
 * on each update. The rotation is measured in world space or the transform's own space, as chosen.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Rotate")]
    public sealed class Rotate : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter eulerAngles;

        [SerializeField]
        private Space space = Space.World;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.Rotate(eulerAngles, space);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // Each update adds the full angles again, not scaled by frame time: 1 degree per
            // update at 60 updates a second turns 60 degrees a second.
            if (everyFrame)
            {
                Transform.Rotate(eulerAngles, space);
            }
        }
    }
}
