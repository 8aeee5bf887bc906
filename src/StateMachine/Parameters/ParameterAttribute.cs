/*
 * Field attribute that carries options for how a parameter field is presented: the allowed source
 * kinds, whether the field is optional or required, help text and a class type. As a
 * PropertyAttribute it applies to fields only, at most once per field, and is not inherited.
 */
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Parameters
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ParameterAttribute : PropertyAttribute
    {
        [Flags]
        public enum Type
        {
            ConstantValue      = 1 << 0,
            ParameterReference = 1 << 1,
    
            /// <summary>
            /// -1 has every bit set, so All matches every flag of this enum.
            /// </summary>
            All = -1,
        }
    
        [Flags]
        public enum OptionalType
        {
            /// <summary>
            /// Default is zero, meaning neither Optional nor Required is set.
            /// </summary>
            Default  = 0,
            Optional = 1 << 0,
            Required = 1 << 1,
        }
    
    
        private Type allowedType = Type.All;
        private OptionalType optional = OptionalType.Default;

        private string help;
    
    
        private System.Type classType;
        
        public ParameterAttribute() { }


        public Type AllowedType
        {
            get { return this.allowedType; }
            set { this.allowedType = value; }
        }

        public string Help
        {
            get { return this.help; }
            set { this.help = value; }
        }

        public OptionalType Optional
        {
            get { return this.optional; }
            set { this.optional = value; }
        }
    
        public System.Type ClassType
        {
            get
            {
                return this.classType;
            }
            set
            {
                // A null type is ignored and the previous one is kept. A type not assignable to
                // UnityEngine.Object is logged as an error and is also not stored.
                if (value != null)
                {
                    if (typeof(UnityEngine.Object).IsAssignableFrom(value))
                    {
                        this.classType = value;
                    }
                    else
                    {
                        Debug.LogError("ClassType must derive from UnityEngine.Object");
                    }
                }
            }
        }
    }
}
