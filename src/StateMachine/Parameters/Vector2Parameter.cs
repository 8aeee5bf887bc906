/*
 * Vector2 wrapper that returns an inline vector in constant mode, or the linked parameter's
 * Vector2Value when not constant and linked. Implicit conversions work in both directions, so a
 * plain Vector2 can be assigned directly.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class Vector2Parameter : AbstractParameter
    {
        /// <summary>
        /// Stays (0, 0) unless a constructor or serialized data sets it.
        /// </summary>
        [SerializeField]
        private Vector2 value;

        public Vector2Parameter(Vector2 value)
        {
            this.value = value;
        }

        public Vector2 Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return parameter.Vector2Value;
                }

                return value;
            }
            set
            {
                // Forwards writes only when linked and not constant; otherwise the assignment is
                // dropped and the inline vector stays.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.Vector2Value = value;
                }
            }
        }

        public static implicit operator Vector2Parameter(Vector2 value)
        {
            return new Vector2Parameter(value);
        }

        public static implicit operator Vector2(Vector2Parameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
