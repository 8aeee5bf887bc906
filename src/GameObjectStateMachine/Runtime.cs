/*
 * Runtime that ties a GameObject controller to the GameObject it drives.
 */
using UnityEngine;

namespace elbeRo.GameObjectStateMachine
{
    public sealed class Runtime : elbeRo.StateMachine.StateMachineRuntime, IGameObjectRuntime
    {
        private GameObject gameObject = null;

        public Runtime(GameObjectController controller, GameObject gameObject) : base(controller)
        {
            this.gameObject = gameObject;
        }

        public StateMachine GameObjectStateMachine
        {
            // Null if the base state machine is not this namespace's StateMachine.
            get { return StateMachine as StateMachine; }
        }

        public GameObject GameObject
        {
            get { return gameObject; }
        }
    }
}
