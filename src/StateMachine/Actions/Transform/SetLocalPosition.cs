/*
 * Places the transform at a position in its parent's space on state entry and, with everyFrame
 * set, on each update, overriding any movement made in between. With no parent, the local position
 * equals the world position.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Set Local Position")]
    public sealed class SetLocalPosition : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter localPosition;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.localPosition = localPosition;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.localPosition = localPosition;
            }
        }
    }
}
