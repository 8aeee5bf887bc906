/*
 * Bool-valued trigger that always follows a linked parameter's BoolValue and has no inline value.
 * It converts to bool but not from one, so it cannot be built from a literal.
 */
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class TriggerParameter : AbstractParameter
    {
        public TriggerParameter()
        {
            // Marks the wrapper as non-constant. Its own Value ignores the flag, but IsConstant
            // and the base ToString see it.
            this.constant = false;
        }

        public bool Value { 
            get
            {
                if (this.parameter)
                {
                    return this.parameter.BoolValue;
                }
                // An unlinked trigger reads as false and drops writes.
                return false;
            }
            set
            {
                if (this.parameter)
                {
                    this.parameter.BoolValue = value;
                }
            }
        }

        public static implicit operator bool(TriggerParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
