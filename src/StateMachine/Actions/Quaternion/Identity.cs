/*
 * Writes the identity rotation into result once, on state entry.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: Identity")]
    public sealed class Identity : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The identity value never changes, so there is no everyFrame path and one write on
            // entry is enough.
            result.Value = UnityEngine.Quaternion.identity;
        }
    }
}
