/*
 * Base for animator actions: each time a state is entered, it caches the first Animator found on
 * the action's GameObject or its children.
 */
using elbeRo.StateMachine.Actions.GameObject;

namespace elbeRo.StateMachine.Actions.Animator
{
    public abstract class AbstractAnimatorAction : AbstractGameObjectAction
    {
        protected UnityEngine.Animator animator;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (this.GameObject)
                animator = this.GameObject.GetComponentInChildren<UnityEngine.Animator>();
        }
    }
}
