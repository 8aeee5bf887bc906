/*
 * Sets the transform's world rotation from Euler angles in degrees on state entry and, when
 * everyFrame is set, on each update. Unlike an additive rotation, repeating it holds the same
 * orientation instead of spinning.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Set Euler Angles")]
    public sealed class SetEulerAngles : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter eulerAngles;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Transform.eulerAngles = eulerAngles;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                Transform.eulerAngles = eulerAngles;
            }
        }
    }
}
