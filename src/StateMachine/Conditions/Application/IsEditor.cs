/*
 * Passes when Application.isEditor equals the serialized isEditor flag. With the default true it
 * holds only inside the editor; with false it holds only in built players.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Application

{
    [AddComponentMenu("Application/Application: Is Editor")]
    public sealed class IsEditor : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool isEditor = true;

        public override bool Validate()
        {
            return UnityEngine.Application.isEditor.Equals(isEditor);
        }
    }
}
