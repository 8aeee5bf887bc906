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
            var res = parameter.Value == active;
            
            return res;
        }

        public override void OnTransitioned()
        {
            base.OnTransitioned();
            
            parameter.Value = false;
        }

        #endregion

        #region SerializedFields
        
        [SerializeField]
        private Parameters.TriggerParameter parameter;
        
        #endregion
    }
}
