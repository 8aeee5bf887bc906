/*
 * Converts a world-space position into the transform's local space and stores it in an output
 * parameter on state entry, repeating on each update when everyFrame is set. Position, rotation
 * and scale all apply to the conversion.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: InverseTransformPoint")]
    public sealed class InverseTransformPoint : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter point;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: an unrotated transform at (2,0,0) with scale 2 maps world (4,0,0) to local
            // (1,0,0).
            result.Value = Transform.InverseTransformPoint(point);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Transform.InverseTransformPoint(point);
            }
        }
    }
}
