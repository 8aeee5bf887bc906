/*
 * Divides each component of a Vector2 parameter by a float parameter and stores the quotient, on
 * entry and, with everyFrame, on each update. Example: (6,-3) divided by 3 gives (2,-1).
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Vector2
{
    [AddComponentMenu("Vector2/Vector2: Divide")]
    public sealed class Divide : SerializedAction, IStateMachineAction
    { 
        [SerializeField]
        private Vector2Parameter a = null;

        [SerializeField]
        private FloatParameter b = null;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // This is float division, so a b of zero yields infinite components, or NaN where the
            // component of a is also zero.
            result.Value = a.Value / b;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = a.Value / b;
            }
        }
    }
}
