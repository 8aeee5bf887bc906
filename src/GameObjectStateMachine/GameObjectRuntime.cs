/*
 * Component that builds a Runtime for its assigned controller, registers its own GameObject under
 * the "Self" key, and can start it on Awake or after a controller swap.
 */
using UnityEngine;
using elbeRo.StateMachine;

namespace elbeRo.GameObjectStateMachine
{
    /// <summary>
    /// Behaviour for starting and running GameObject StateMachines on the attached GameObject
    /// </summary>
    [AddComponentMenu("elbeRo/GameObjectStateMachine/GameObjectStateMachine: GameObjectRuntime")]
    public sealed class GameObjectRuntime : AbstractStateMachineRuntimeBehaviour
    {
        [SerializeField]
        private GameObjectController controller;

        [SerializeField]
        private bool playOnAwake = true;

        public override IStateMachineController RuntimeController
        {
            get
            {
                // Uses the live runtime's controller, and the serialized asset only while no
                // runtime exists.
                return Runtime != null ? Runtime.Controller : controller;
            }
        }

        protected override void Awake()
        {
            base.Awake();

            // Registered before Start, so the object is in place before the state machine runs.
            RuntimeController.SetObject("Self", gameObject);

            if (playOnAwake)
            {
                Runtime.Start(null);
            }
        }

        protected override IStateMachineRuntime CreateRuntime()
        {
            // Unity's bool check is false for both an unassigned and a destroyed controller asset.
            if (controller)
            {
                return new Runtime(controller, gameObject);
            }
            else
            {
                throw new System.NullReferenceException("Missing controller assignment.");
            }
        }

        public void SetController(GameObjectController controller, bool start = true)
        {
            if (Runtime != null)
            {
                // The old runtime is stopped before the controller field is replaced.
                Stop();
            }

            this.controller = controller;
            InitializeStateMachineRuntime();
            // Repeated because the controller has just changed; it is set before Start, as in
            // Awake.
            RuntimeController.SetObject("Self", gameObject);

            if (start)
            {
                Runtime.Start(null);
            }
        }
    }
}
