/*
 * Quaternion wrapper that reads an inline rotation or, when not constant and linked, the linked
 * parameter's QuaternionValue. Implicit conversions let a Quaternion be assigned directly and let
 * the wrapper be used wherever a Quaternion is expected.
 */
using UnityEngine;
using System;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable]
    public sealed class QuaternionParameter : AbstractParameter
    {
        /// <summary>
        /// Starts as the identity rotation rather than default(Quaternion).
        /// </summary>
        [SerializeField]
        private Quaternion value = Quaternion.identity;

        public QuaternionParameter(Quaternion value)
        {
            this.value = value;
        }

        public Quaternion Value { 
            get
            {
                if (!this.IsConstant && this.parameter)
                {
                    return parameter.QuaternionValue;
                }

                return value;
            }
            set
            {
                // A write reaches the linked parameter only; constant wrappers ignore it.
                if (!this.IsConstant && this.parameter)
                {
                    this.parameter.QuaternionValue = value;
                }
            }
        }

        public static implicit operator QuaternionParameter(Quaternion value)
        {
            return new QuaternionParameter(value);
        }

        public static implicit operator Quaternion(QuaternionParameter parameter)
        {
            return parameter.Value;
        }
        
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
