/*
 * On state entry, renames the target object to the string parameter's value, converted implicitly
 * to string; when there is no target object, the name stays unchanged.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Set Name")]
    public sealed class SetName : AbstractGameObjectAction
    {
        [SerializeField]
        private StringParameter gameObjectName;

        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            
            if (GameObject)
            {
                GameObject.name = gameObjectName;
            }
        }
    }
}
