/*
 * Sets the transform's rotation relative to its parent from Euler angles in degrees, on state
 * entry and, with everyFrame, on each update. The world orientation therefore follows any later
 * rotation of the parent.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Set Local Euler Angles")]
    public sealed class SetLocalEulerAngles : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter localEulerAngles;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.localEulerAngles = localEulerAngles;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.localEulerAngles = localEulerAngles;
            }
        }
    }
}
