/*
 * Float wrapper over an inline value or a linked parameter's FloatValue. Implicit conversions to
 * and from both float and int let numeric fields take either kind of number.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class FloatParameter : AbstractParameter
    {
        [SerializeField]
        private float value;

        public FloatParameter(float value)
        {
            this.value = value;
        }

        public float Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return this.parameter.FloatValue;
                }

                return value;
            }
            set
            {
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.FloatValue = value;
                }
            }
        }

        public static implicit operator FloatParameter(float value)
        {
            return new FloatParameter(value);
        }

        public static implicit operator float(FloatParameter parameter)
        {
            return parameter.Value;
        }

        /// <summary>
        /// An int widens to float, e.g. 3 becomes 3.0f. Ints beyond float's exact integer range can
        /// lose precision here.
        /// </summary>
        public static implicit operator FloatParameter(int value)
        {
            return new FloatParameter(value);
        }

        /// <summary>
        /// The cast truncates toward zero: 2.7f gives 2 and -2.7f gives -2.
        /// </summary>
        public static implicit operator int(FloatParameter parameter)
        {
            return (int)parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
