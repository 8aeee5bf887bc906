using System;
using UnityEngine;

namespace elbeRo.StateMachine
{
    /// <summary>
    /// A serializable class that contains all the possible state machine argument datas.
    /// </summary>
    [Serializable]
    public class StateMachineArgument
    {
        /// <summary>
        /// The unique parameter name.
        /// </summary>
        [SerializeField]
        private string name;

        /// <summary>
        /// The game object value.
        /// </summary>
        [SerializeField]
        private GameObject gameObjectValue;

        /// <summary>
        /// The string value.
        /// </summary>
        [SerializeField]
        private string stringValue;

        /// <summary>
        /// The integer value.
        /// </summary>
        [SerializeField]
        private int intValue;

        /// <summary>
        /// The bool value.
        /// </summary>
        [SerializeField]
        private bool boolValue;

        /// <summary>
        /// The float value.
        /// </summary>
        [SerializeField]
        private float floatValue;

        /// <summary>
        /// The quaternion value.
        /// </summary>
        [SerializeField]
        private Quaternion quaternionValue;

        /// <summary>
        /// The vector2 value.
        /// </summary>
        [SerializeField]
        private Vector2 vector2Value;

        /// <summary>
        /// The vector3 value.
        /// </summary>
        [SerializeField]
        private Vector3 vector3Value;

        /// <summary>
        /// The color value.
        /// </summary>
        [SerializeField]
        private Color colorValue;




        /// <summary>
        /// Default constructor.
        /// </summary>
        public StateMachineArgument()
        {

        }


        /// <summary>
        /// The parameter name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The integer value.
        /// </summary>
        public int IntValue
        {
            get { return intValue; }
        }

        /// <summary>
        /// The float value.
        /// </summary>
        public float FloatValue
        {
            get { return floatValue; }
        }

        /// <summary>
        /// The bool value.
        /// </summary>
        public bool BoolValue
        {
            get { return boolValue; }
        }

        /// <summary>
        /// The string value.
        /// </summary>
        public string StringValue
        {
            get { return stringValue; }
        }

        /// <summary>
        /// The vector2 value.
        /// </summary>
        public Vector2 Vector2Value
        {
            get { return vector2Value; }
        }

        /// <summary>
        /// The vector3 value.
        /// </summary>
        public Vector3 Vector3Value
        {
            get { return vector3Value; }
        }

        /// <summary>
        /// The quaternion value.
        /// </summary>
        public Quaternion QuaternionValue
        {
            get { return quaternionValue; }
        }

        /// <summary>
        /// The color value.
        /// </summary>
        public Color ColorValue
        {
            get { return colorValue; }
        }

        /// <summary>
        /// The game object value.
        /// </summary>
        public GameObject GameObjectValue
        {
            get { return gameObjectValue; }
        }
    }
}
