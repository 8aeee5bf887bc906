/*
 * Stores the Animator's avatar in the referenced object parameter once, on entry. A later avatar
 * change is not picked up until the state is entered again.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Avatar")]
    public sealed class GetAvatar : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private ObjectParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = animator.avatar;
        }
    }
}
