/*
 * Assigns a quaternion rotation relative to the parent on state entry and, if everyFrame is set,
 * on every update. Each update resets the rotation to the parameter's current value rather than
 * adding to it.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Set Local Rotation")]
    public sealed class SetLocalRotation : AbstractTransformAction
    {
        [SerializeField]
        private QuaternionParameter localRotation;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.localRotation = localRotation;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.localRotation = localRotation;
            }
        }
    }
}
