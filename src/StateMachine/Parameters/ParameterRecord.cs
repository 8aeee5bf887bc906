/*
 * Flattened copy of a parameter's name, hash, type and current values in a form that both Unity
 * serialization and DataContract serialization can save, using the Serialized wrapper types for
 * vectors, quaternion and color. InitializeFromParameter fills it from any IStateMachineParameter,
 * and SerializedParameter.InitializeFromRecord reads it back.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;

using elbeRo.Serialization;

namespace elbeRo.StateMachine.Parameters
{
    [Serializable, DataContract]
    public class ParameterRecord
    {
        [SerializeField, DataMember]
        public string name;

        [SerializeField, DataMember]
        public int hash;

        [SerializeField, DataMember]
        public ParameterType type = ParameterType.Bool;

        [SerializeField, DataMember]
        public bool boolValue;

        [SerializeField, DataMember]
        public int intValue;

        [SerializeField, DataMember]
        public float floatValue;

        [SerializeField, DataMember]
        public string stringValue;

        [SerializeField, DataMember]
        public SerializedVector2 vector2Value;

        [SerializeField, DataMember]
        public SerializedVector3 vector3Value;

        [SerializeField, DataMember]
        public SerializedQuaternion quaternionValue;

        [SerializeField, DataMember]
        public SerializedColor colorValue;

        /// <summary>
        /// Object and instance references stay in memory only. Neither Unity nor the data contract
        /// saves them, so a deserialized record carries null in these fields.
        /// </summary>
        [NonSerialized]
        public UnityEngine.Object objectValue;
		
		[NonSerialized]
        public object instanceValue;


        public ParameterRecord(IStateMachineParameter parameter)
        {
            this.InitializeFromParameter(parameter);
        }


        /// <summary>
        /// Reads the live values, not the defaults, so a record taken while playing captures the
        /// current runtime state. Assigning Unity vectors, quaternion and color to the wrapper
        /// fields relies on conversions between those types.
        /// </summary>
        public void InitializeFromParameter(IStateMachineParameter parameter)
        {
            this.name               = parameter.Name;
            this.hash               = parameter.Hash;
            this.type               = parameter.Type;
            this.boolValue          = parameter.BoolValue;
            this.intValue           = parameter.IntValue;
            this.floatValue         = parameter.FloatValue;
            this.stringValue        = parameter.StringValue;
            this.vector2Value       = parameter.Vector2Value;
            this.vector3Value       = parameter.Vector3Value;
            this.quaternionValue    = parameter.QuaternionValue;
            this.colorValue         = parameter.ColorValue;
            this.objectValue        = parameter.ObjectValue;
            this.instanceValue      = parameter.InstanceValue;
        }
    }
}
