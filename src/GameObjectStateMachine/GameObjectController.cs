/*
 * Serialized controller asset whose id is a validated GUID string and which exposes its root graph
 * as a GameObject state machine.
 */
using elbeRo.Attributes;
using elbeRo.AssetVerifier.Attributes;
using UnityEngine;

namespace elbeRo.GameObjectStateMachine
{
    /// <summary>
    /// Controller asset for state machines that operate on GameObjects
    /// </summary>
    public sealed class GameObjectController : elbeRo.StateMachine.StateMachineController, IGameObjectController
    {
        [SerializeField]
        [Guid]
        [VerifyNotNullOrEmpty]
        private string id = InvalidId;

        /// <summary>
        /// Null, so a controller with no assigned GUID reports no id.
        /// </summary>
        public static readonly string InvalidId = null;

        public override string Id
        {
            get { return id; }
        }

        public IGameObjectStateMachine GameObjectStateMachine
        {
            get
            {
                // Yields null when the root graph is not an IGameObjectStateMachine.
                return rootGraph as IGameObjectStateMachine;
            }
            set
            {
                StateMachine = value;
            }
        }
    }
}
