/*
 * Base for conditions on a MonoBehaviour taken from an ObjectParameter. The property casts with
 * as, so it returns null when the value is some other kind of object.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.MonoBehaviour
{
    public abstract class AbstractMonoBehaviourCondition : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private ObjectParameter monoBheaviour;

        protected UnityEngine.MonoBehaviour MonoBehaviour
        {
            get { return monoBheaviour.Value as UnityEngine.MonoBehaviour; }
        }
    }
}
