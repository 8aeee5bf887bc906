/*
 * UnityEngine.Object wrapper that reads the linked parameter's ObjectValue when not constant and
 * linked, otherwise an inline reference. Object is aliased to the Unity type because System is
 * also imported, and implicit conversions work in both directions.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class ObjectParameter : AbstractParameter
    {
        [SerializeField]
        private Object value;

        private ObjectParameter(Object value)
        {
            this.value = value;
        }

        public Object Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return this.parameter.ObjectValue;
                }

                return value;
            }
            set
            {
                // Writes go only to the link; with no link, or in constant mode, they are dropped.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.ObjectValue = value;
                }
            }
        }

        public static implicit operator ObjectParameter(Object value)
        {
            return new ObjectParameter(value);
        }

        public static implicit operator Object(ObjectParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value != null ? this.Value.ToString() : "null";
        }
    }
}
