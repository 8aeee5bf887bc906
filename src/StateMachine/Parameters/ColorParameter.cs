/*
 * Color counterpart of the other parameter wrappers. It reads ColorValue from a linked parameter
 * when not constant, otherwise it reads the inline color, and it converts implicitly to and from
 * Color.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class ColorParameter : AbstractParameter
    {
        /// <summary>
        /// Black until a constructor or serialized data supplies another color.
        /// </summary>
        [SerializeField]
        private Color value = Color.black;

        public ColorParameter(Color value)
        {
            this.value = value;
        }

        public Color Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return parameter.ColorValue;
                }

                return value;
            }
            set
            {
                // Only linked writes take effect; in constant mode the assignment changes nothing.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.ColorValue = value;
                }
            }
        }

        public static implicit operator ColorParameter(Color value)
        {
            return new ColorParameter(value);
        }

        public static implicit operator Color(ColorParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
