/*
 * Treats a trigger parameter as a one-shot signal. Validate passes while the trigger is set, and
 * once the transition is taken OnTransitioned clears it so it does not fire again.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Parameter
{
    [AddComponentMenu("Parameter/Trigger")]
    public sealed class TriggerCondition : AbstractParameterCondition
    {
        #region Public IConditionalObject implementation

        public override bool Validate()
        {
            var active = true;
            return parameter.Value == active;
        }

        public override void OnTransitioned()
        {
            base.OnTransitioned();
            
            // Without this reset, the trigger would stay true and the transition would keep
            // passing on later checks.
            parameter.Value = false;
        }

        #endregion

        #region SerializedFields
        
        [SerializeField]
        private Parameters.TriggerParameter parameter;
        
        #endregion
    }
}
