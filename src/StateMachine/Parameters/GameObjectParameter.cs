/*
 * GameObject wrapper that uses its inline reference in constant mode, otherwise the linked
 * parameter's ObjectValue cast to GameObject. The constructor is private, so outside code creates
 * one through the implicit conversion from GameObject.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class GameObjectParameter : AbstractParameter
    {
        [SerializeField]
        private GameObject value;

        private GameObjectParameter(GameObject value)
        {
            this.value = value;
        }

        public GameObject Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    // The as-cast yields null when the linked object is some other Unity object
                    // type, such as a component.
                    return this.parameter.ObjectValue as GameObject;
                }

                return value;
            }
            set
            {
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.ObjectValue = value;
                }
            }
        }

        public static implicit operator GameObjectParameter(GameObject value)
        {
            return new GameObjectParameter(value);
        }

        public static implicit operator GameObject(GameObjectParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            // Prints "null" instead of calling ToString on a missing object.
            return this.Value != null ? this.Value.ToString() : "null";
        }
    }
}
