/*
 * A state action that sets the world rotation of its transform from a quaternion parameter when
 * the state is entered and, with everyFrame on, again on every state update.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Set Rotation")]
    public sealed class SetRotation : AbstractTransformAction
    {
        [SerializeField]
        private QuaternionParameter rotation;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.rotation = rotation.Value;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                // Without everyFrame, later parameter changes wait for the next state entry.
                Transform.rotation = rotation.Value;
            }
        }
    }
}
