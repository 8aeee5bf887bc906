/*
 * Records the full-path hash of the state currently active on one Animator layer into the
 * referenced int parameter. It runs on entry, and again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Get Playing State")]
    public sealed class GetPlayingState : AbstractAnimatorAction
    {
        [SerializeField]
        private bool everyFrame = false;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter result;

        [SerializeField]
        public IntParameter layer = 0;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(layer);
            // Compare against Animator.StringToHash of the full path, such as "Base Layer.Idle",
            // not against the hash of the bare state name.
            result.Value = stateInfo.fullPathHash;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                var stateInfo = animator.GetCurrentAnimatorStateInfo(layer);
                result.Value = stateInfo.fullPathHash;
            }
        }
    }

}
