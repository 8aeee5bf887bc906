/*
 * Moves the transform to a world-space position on state entry and, when everyFrame is set, on
 * every update. With everyFrame it stays pinned there even if other code or its parent moves it.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Set Position")]
    public sealed class SetPosition : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter position;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.position = position;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.position = position;
            }
        }
    }
}
