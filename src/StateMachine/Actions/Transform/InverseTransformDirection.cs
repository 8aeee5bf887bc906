/*
 * Converts a world-space direction into the transform's local space and writes it to an output
 * parameter. This happens on state entry and, when everyFrame is set, on every state update. Only
 * rotation affects the result, so scale and position are ignored and the vector keeps its length.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: InverseTransformDirection")]
    public sealed class InverseTransformDirection : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter direction;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: with the transform yawed 90 degrees about Y, world (1,0,0) comes back as
            // local (0,0,1).
            result.Value = Transform.InverseTransformDirection(direction);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Transform.InverseTransformDirection(direction);
            }
        }
    }
}
