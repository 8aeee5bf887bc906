/*
 * Wraps an arbitrary runtime object held in a linked parameter's InstanceValue. It has no inline
 * value and ignores the constant flag entirely.
 */
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class InstanceParameter : AbstractParameter
    {
        public InstanceParameter() { }

        public object Value { 
            get
            {
                // With no link, reads give null and writes are dropped.
                if (this.parameter)
                {
                    return this.parameter.InstanceValue;
                }

                return null;
            }
            set
            {
                if (this.parameter)
                {
                    this.parameter.InstanceValue = value;
                }
            }
        }

        public override string ToString()
        {
            return this.Value != null ? this.Value.ToString() : "null";
        }
    }
}
