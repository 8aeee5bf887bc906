/*
 * Converts a world-space vector into the transform's local space, applying inverse rotation and
 * scale but not position. The result goes to an output parameter on entry and, with everyFrame, on
 * every update.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Transform
{
    [AddComponentMenu("Transform/Transform: InverseTransformVector")]
    public sealed class InverseTransformVector : AbstractTransformAction
    {
        [SerializeField]
        private Vector3Parameter vector;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: an unrotated transform with scale 2 maps world (4,0,0) to (2,0,0), wherever
            // the transform is placed.
            result.Value = Transform.InverseTransformVector(vector);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Transform.InverseTransformVector(vector);
            }
        }
    }
}
