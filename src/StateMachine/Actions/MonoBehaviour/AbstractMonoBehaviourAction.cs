/*
 * Base for actions that act on a MonoBehaviour held in an object parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.MonoBehaviour
{
    public abstract class AbstractMonoBehaviourAction : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private ObjectParameter monoBehaviour;

        protected UnityEngine.MonoBehaviour MonoBehaviour
        {
            // The as cast yields null when the stored object is not a MonoBehaviour, so the
            // derived actions test it before use.
            get { return monoBehaviour.Value as UnityEngine.MonoBehaviour; }
        }
    }
}
