/*
 * Four plain structs mirror Unity's Vector2, Vector3, Quaternion and Color as DataMember fields,
 * so DataContractSerializer can write them. Implicit conversions both ways let code assign a Unity
 * value to a serialized field and read it back without casts.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Serialization
{
    /// <summary>
    /// Data-contract copy of a Vector2.
    /// </summary>
    [Serializable, DataContract]
    public struct SerializedVector2
    {
        /// <summary>
        /// The field names are the XML element names, so renaming one stops older data from filling
        /// it. With no Order given, the serializer writes members alphabetically.
        /// </summary>
        [DataMember] public float x;
        [DataMember] public float y;

        public static implicit operator SerializedVector2(Vector2 value)
        {
            return new SerializedVector2 { x = value.x, y = value.y };
        }

        public static implicit operator Vector2(SerializedVector2 value)
        {
            return new Vector2(value.x, value.y);
        }
    }

    /// <summary>
    /// Data-contract copy of a Vector3.
    /// </summary>
    [Serializable, DataContract]
    public struct SerializedVector3
    {
        [DataMember] public float x;
        [DataMember] public float y;
        [DataMember] public float z;

        /// <summary>
        /// Each float is copied as it is, so the round trip loses nothing.
        /// </summary>
        public static implicit operator SerializedVector3(Vector3 value)
        {
            return new SerializedVector3 { x = value.x, y = value.y, z = value.z };
        }

        public static implicit operator Vector3(SerializedVector3 value)
        {
            return new Vector3(value.x, value.y, value.z);
        }
    }

    /// <summary>
    /// Data-contract copy of a Quaternion.
    /// </summary>
    [Serializable, DataContract]
    public struct SerializedQuaternion
    {
        [DataMember] public float x;
        [DataMember] public float y;
        [DataMember] public float z;
        [DataMember] public float w;

        public static implicit operator SerializedQuaternion(Quaternion value)
        {
            return new SerializedQuaternion { x = value.x, y = value.y, z = value.z, w = value.w };
        }

        /// <summary>
        /// Components are copied as stored, with no normalization, so a non-unit quaternion stays
        /// non-unit.
        /// </summary>
        public static implicit operator Quaternion(SerializedQuaternion value)
        {
            return new Quaternion(value.x, value.y, value.z, value.w);
        }
    }

    /// <summary>
    /// Data-contract copy of a Color.
    /// </summary>
    [Serializable, DataContract]
    public struct SerializedColor
    {
        /// <summary>
        /// Written as a, b, g, r by the alphabetical default order. Values are not clamped, so
        /// components above 1 survive the round trip.
        /// </summary>
        [DataMember] public float r;
        [DataMember] public float g;
        [DataMember] public float b;
        [DataMember] public float a;

        public static implicit operator SerializedColor(Color value)
        {
            return new SerializedColor { r = value.r, g = value.g, b = value.b, a = value.a };
        }

        public static implicit operator Color(SerializedColor value)
        {
            return new Color(value.r, value.g, value.b, value.a);
        }
    }
}
