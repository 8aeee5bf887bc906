/*
 * Vector3 wrapper that returns an inline vector in constant mode, or the linked parameter's
 * Vector3Value when not constant and linked. Implicit conversions work in both directions, so a
 * plain Vector3 can be assigned directly.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class Vector3Parameter : AbstractParameter
    {
        /// <summary>
        /// Stays (0, 0, 0) unless a constructor or serialized data sets it.
        /// </summary>
        [SerializeField]
        private Vector3 value;

        public Vector3Parameter(Vector3 value)
        {
            this.value = value;
        }

        public Vector3 Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return parameter.Vector3Value;
                }

                return value;
            }
            set
            {
                // Forwards writes only when linked and not constant; otherwise the assignment is
                // dropped and the inline vector stays.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.Vector3Value = value;
                }
            }
        }

        public static implicit operator Vector3Parameter(Vector3 value)
        {
            return new Vector3Parameter(value);
        }

        public static implicit operator Vector3(Vector3Parameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
