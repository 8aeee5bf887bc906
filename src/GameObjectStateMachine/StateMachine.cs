/*
 * Serialized state machine that finds its Runtime by casting its controller to
 * IGameObjectController; a controller of another type throws NullReferenceException.
 */
using elbeRo.Graphs;

namespace elbeRo.GameObjectStateMachine
{
    /// <summary>
    /// GameObject-driven StateMachine.
    /// </summary>
    public sealed class StateMachine : elbeRo.StateMachine.SerializedStateMachine, IGameObjectStateMachine
    {
        public Runtime Runtime
        {
            get { return (Controller as IGameObjectController).Runtime as Runtime; }
        }
    }
}
