/*
 * Adds two Vector2 parameters component by component into an output parameter on state entry. When
 * everyFrame is set it does so on each update, so the sum follows changing inputs. Example: (1,2)
 * plus (3,-1) gives (4,1).
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Vector2
{
    [AddComponentMenu("Vector2/Vector2: Add")]
    public sealed class Add : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private Vector2Parameter a;

        [SerializeField]
        private Vector2Parameter b;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter result;

        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            result.Value = a.Value + b.Value;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = a.Value + b.Value;
            }
        }
    }
}
