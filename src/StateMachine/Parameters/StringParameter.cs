/*
 * String wrapper over inline text or a linked parameter's StringValue. Implicit conversions let a
 * string literal become a constant wrapper and let the wrapper be used wherever a string is
 * expected.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class StringParameter : AbstractParameter
    {
        [SerializeField]
        private string value;

        private StringParameter(string value)
        {
            this.value = value;
        }

        public string Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return this.parameter.StringValue;
                }

                return value;
            }
            set
            {
                // Only a non-constant, linked wrapper forwards the write; otherwise it is
                // discarded and the inline text stays.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.StringValue = value;
                }
            }
        }

        public static implicit operator StringParameter(string value)
        {
            return new StringParameter(value);
        }

        public static implicit operator string(StringParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
