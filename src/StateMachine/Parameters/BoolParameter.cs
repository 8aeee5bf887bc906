/*
 * Bool value that comes from an inline field or, when not constant and linked, from the linked
 * parameter's BoolValue. Implicit conversions turn a bool literal into a constant wrapper and turn
 * the wrapper back into a bool, so a null wrapper throws NullReferenceException on that
 * conversion.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class BoolParameter : AbstractParameter
    {
        [SerializeField]
        private bool value;

        private BoolParameter(bool value)
        {
            this.value = value;
        }

        public bool Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return this.parameter.BoolValue;
                }

                return value;
            }
            set
            {
                // Writes reach only the linked parameter. In constant mode or without a link the
                // assignment is dropped and the inline value stays as it was.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.BoolValue = value;
                }
            }
        }

        public static implicit operator BoolParameter(bool value)
        {
            return new BoolParameter(value);
        }

        public static implicit operator bool(BoolParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
