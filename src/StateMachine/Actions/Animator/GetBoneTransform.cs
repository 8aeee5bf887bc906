/*
 * Looks up a humanoid bone's GameObject on entry, and on each update while everyFrame is set, and
 * stores it in the referenced parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Bone Transform")]
    public sealed class GetBoneTransform : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private GameObjectParameter boneTransform;

        [SerializeField]
        private HumanBodyBones boneId;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            boneTransform.Value = GetHumanBoneGameObject(boneId);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                boneTransform.Value = GetHumanBoneGameObject(boneId);
            }
        }

        /// <summary>
        /// Returns the bone's GameObject, not its Transform.
        /// </summary>
        private UnityEngine.GameObject GetHumanBoneGameObject(HumanBodyBones boneId)
        {
            UnityEngine.Transform bone = animator.GetBoneTransform(boneId);
            // Unity's bool test is false for a null or destroyed Transform. An unmapped bone or a
            // non-humanoid rig yields null, which is stored as is.
            return (bone) ? bone.gameObject : null;
        }
    }
}
