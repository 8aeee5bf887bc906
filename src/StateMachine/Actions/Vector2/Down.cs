/*
 * Writes the constant (0,-1) into a Vector2 output parameter once, on state entry. There is no
 * per-frame option because the value never changes.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Vector2
{
    [AddComponentMenu("Vector2/Vector2: Down")]
    public sealed class Down : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector2Parameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            result.Value = UnityEngine.Vector2.down;
        }
    }
}
