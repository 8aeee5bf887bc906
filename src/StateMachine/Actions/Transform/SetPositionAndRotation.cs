/*
 * Sets the transform's world position and world rotation together in one call, on state entry and
 * again on each update when everyFrame is set. Both values are read from their parameters at the
 * time of each call.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: SetPositionAndRotation")]
    public sealed class SetPositionAndRotation : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter position;

        [SerializeField]
        private QuaternionParameter rotation;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.SetPositionAndRotation(position, rotation);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.SetPositionAndRotation(position, rotation);
            }
        }
    }
}
