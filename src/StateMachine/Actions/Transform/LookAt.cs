/*
 * Turns the transform so its forward axis points at a world-space target position on state entry.
 * While everyFrame is set it re-aims on each update, letting it track a target that moves.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: LookAt")]
    public sealed class LookAt : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter target;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.LookAt(target);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // Without everyFrame the aim is fixed at entry, even if the target parameter changes
            // later.
            if (everyFrame)
            {
                Transform.LookAt(target);
            }
        }
    }
}
