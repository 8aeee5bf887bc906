/*
 * Empty abstract base for GameObject behaviours, deriving from StateMachineBehaviourWrapper.
 */
namespace elbeRo.Animation.Animator.StateMachineBehaviours.GameObject
{
    public abstract class AbstractGameObjectBehaviour : StateMachineBehaviourWrapper
    {
    }
}
