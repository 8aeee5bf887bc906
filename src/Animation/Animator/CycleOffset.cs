/*
 * Writes a fixed value into a named Animator float parameter on the same GameObject at Awake and
 * again on every enable, so the value is set again after the object is re-enabled. If there is no
 * Animator, nothing is written.
 */
using elbeRo.Attributes;
using UnityEngine;

namespace elbeRo.Animation.Animator
{
    [AddComponentMenu("elbeRo/Animation/Animator/Animation: Cycle Offset")]
    public sealed class CycleOffset : elbeRo.General.CachedMonoBehaviour
    {
        #region Fields

        [SerializeField]
        [AnimatorParameter(AnimatorControllerParameterType.Float)]
        private string offsetParameter;

        [SerializeField]
        private float offset;

        #endregion

        #region Methods

        protected override void Awake()
        {
            base.Awake();
            ApplyOffset();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            ApplyOffset();
        }

        private void ApplyOffset()
        {
            var animator = GetComponent<UnityEngine.Animator>();

            if (animator)
            {
                animator.SetFloat(offsetParameter, offset);
            }
        }

        #endregion
    }
}
