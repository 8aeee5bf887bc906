/*
 * Int wrapper over an inline value or a linked parameter's IntValue, convertible implicitly to and
 * from both int and float.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class IntParameter : AbstractParameter
    {
        [SerializeField]
        private int value;

        public IntParameter(int value)
        {
            this.value = value;
        }

        public int Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return this.parameter.IntValue;
                }

                return value;
            }
            set
            {
                // Only linked, non-constant writes take effect; a constant wrapper keeps its
                // inline value.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.IntValue = value;
                }
            }
        }
        
        public static implicit operator IntParameter(int value)
        {
            return new IntParameter(value);
        }

        public static implicit operator int(IntParameter parameter)
        {
            return parameter.Value;
        }

        /// <summary>
        /// Float input is truncated toward zero before storing: 3.9f becomes 3 and -3.9f becomes
        /// -3.
        /// </summary>
        public static implicit operator IntParameter(float value)
        {
            return new IntParameter((int)value);
        }

        /// <summary>
        /// Returns the int widened to float, so 5 reads as 5.0f.
        /// </summary>
        public static implicit operator float(IntParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
