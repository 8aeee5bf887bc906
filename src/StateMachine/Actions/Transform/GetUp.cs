/*
 * Copies the transform's world-space up direction into a Vector3 output parameter when the state
 * is entered. If everyFrame is set, it copies it again on each state update; otherwise the output
 * keeps the value taken on entry.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: Get Up")]
    public sealed class GetUp : AbstractTransformAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result = null;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            result.Value = Transform.up;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // Without everyFrame, later rotations of the transform are not reflected in result.
            if (everyFrame)
            {
                result.Value = Transform.up;
            }
        }
    }
}
