/*
 * Moves the transform by an offset on state entry and, with everyFrame, again on each update. The
 * single-argument form measures the offset along the transform's own axes.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Translate")]
    public sealed class Translate : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter translation;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.Translate(translation);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // Offsets add up: (0,0,0.1) over ten updates moves the transform one unit along its
            // forward axis.
            if (everyFrame)
            {
                Transform.Translate(translation);
            }
        }
    }
}
