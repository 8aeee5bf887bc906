/*
 * Stores the number of layers in the Animator controller in the referenced parameter on entry, and
 * again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Layer Count")]
    public sealed class GetLayerCount : AbstractAnimatorAction
    {
        /// <summary>
        /// The integer count is converted to float when assigned, so a controller with 3 layers
        /// yields 3.0.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter layerCount;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            layerCount.Value = animator.layerCount;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                layerCount.Value = animator.layerCount;
            }
        }
    }

}
