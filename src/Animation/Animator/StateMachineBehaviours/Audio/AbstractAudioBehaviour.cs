/*
 * Empty abstract base for audio behaviours, deriving from StateMachineBehaviourWrapper.
 */
namespace elbeRo.Animation.Animator.StateMachineBehaviours.Audio
{
    public abstract class AbstractAudioBehaviour : StateMachineBehaviourWrapper
    {
    }
}
