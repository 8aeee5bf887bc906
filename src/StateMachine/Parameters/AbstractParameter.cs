/*
 * Base for serializable values that either hold their own constant or follow a linked
 * state-machine parameter. The constant flag, true by default, decides which one is used, and
 * subclasses read or write through the link only when it is false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Parameters
{
    [System.Serializable]
    public class AbstractParameter
    {
        [SerializeField]
        protected SerializedParameter parameter;

        [SerializeField]
        protected bool constant = true;

        protected AbstractParameter() { }

        public bool IsConstant { get { return this.constant; } }

        public SerializedParameter Parameter { 
            get { return this.parameter; }
            set { this.parameter = value; }
        }
        
        public override string ToString()
        {
            if (this.parameter != null && !this.constant)
            {
                return this.parameter.ToString();
            }

            return base.ToString();
        }
    }
}
