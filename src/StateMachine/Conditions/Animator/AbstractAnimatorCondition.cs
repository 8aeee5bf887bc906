/*
 * A base for animator conditions. On state entry it looks up the Animator on the GameObject held
 * by its parameter, and subclasses read the result through CachedAnimator and test it against
 * null.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Conditions.Animator
{
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    public abstract class AbstractAnimatorCondition : SerializedCondition, IStateMachineCondition
    {
        #region Fields

        private UnityEngine.Animator cachedAnimator;

        [SerializeField]
        private GameObjectParameter gameObject;
        #endregion // Fields

        #region Properties

        protected UnityEngine.Animator CachedAnimator
        {
            get
            {
                return cachedAnimator;
            }
        }
        #endregion // Properties

        #region Event Functions

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Unity's bool conversion skips a null or destroyed object, and then the earlier
            // cached Animator, or null, is kept. GetComponent gives null when no Animator is
            // attached.
            if (gameObject.Value)
            {
                cachedAnimator = gameObject.Value.GetComponent<UnityEngine.Animator>();
            }
        }
        #endregion // Event Functions
    }
}
