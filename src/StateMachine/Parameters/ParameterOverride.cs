/*
 * Stores a per-parameter override made of a name, an enabled flag and a snapshot of one value for
 * each supported type, all serialized but hidden from the default inspector. It is built from an
 * IStateMachineParameter by copying that parameter's name and default values. The Set methods then
 * replace single slots and the getters read them back. Only Enabled is guarded, and it may change
 * only outside play mode.
 */
using UnityEngine;

using elbeRo.Exceptions;

namespace elbeRo.StateMachine.Parameters
{
    [System.Serializable]
    public class ParameterOverride
    {
        [SerializeField, HideInInspector]
        private string parameterName;

        [SerializeField, HideInInspector]
        private bool enabled;

        [SerializeField, HideInInspector]
        private int   intValue;

        [SerializeField, HideInInspector]
        private float floatValue;

        [SerializeField, HideInInspector]
        private string stringValue;

        [SerializeField, HideInInspector]
        private Object objectReferenceValue;

        [SerializeField, HideInInspector]
        private bool boolValue;

        [SerializeField, HideInInspector]
        private Vector3 vector3Value;

        [SerializeField, HideInInspector]
        private Vector2 vector2Value;

        [SerializeField, HideInInspector]
        private Quaternion quaternionValue;

        [SerializeField, HideInInspector]
        private Color colorValue;


        /// <summary>
        /// The name is taken only here. FromStateMachineParameter does not touch it, so a later
        /// refresh keeps the original name even if the parameter was renamed.
        /// </summary>
        public ParameterOverride(IStateMachineParameter parameter)
        {
            this.parameterName = parameter.Name;
            this.FromStateMachineParameter(parameter);
        }


        public string ParameterName { get { return this.parameterName; } }


        /// <summary>
        /// Each getter returns the stored snapshot; none of them reads back from the source
        /// parameter.
        /// </summary>
        public int          IntValue               { get { return this.intValue; } }

        public float        FloatValue             { get { return this.floatValue; } }

        public string       StringValue            { get { return this.stringValue; } }

        public Object       ObjectReferenceValue   { get { return this.objectReferenceValue; } }

        public bool         BoolValue              { get { return this.boolValue; } }

        public Vector3      Vector3Value           { get { return this.vector3Value; } }

        public Vector2      Vector2Value           { get { return this.vector2Value; } }

        public Quaternion   QuaternionValue        { get { return this.quaternionValue; } }

        public Color        ColorValue             { get { return this.colorValue; } }


        public bool Enabled 
        { 
            get { return this.enabled; }
            set 
            {
                // Toggling is editor-only: while playing, the setter throws EditorOnlyException
                // and the flag keeps its value.
                if (!Application.isPlaying)
                {
                    this.enabled = value;
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }


        /// <summary>
        /// Copies the parameter's defaults, not its runtime values, into every slot whatever the
        /// parameter's type, overwriting earlier Set calls. The name and the enabled flag are left
        /// unchanged.
        /// </summary>
        public void FromStateMachineParameter(IStateMachineParameter parameter)
        {
            this.boolValue              = parameter.DefaultBoolValue;
            this.intValue               = parameter.DefaultIntValue;
            this.floatValue             = parameter.DefaultFloatValue;
            this.stringValue            = parameter.DefaultStringValue;
            this.vector2Value           = parameter.DefaultVector2Value;
            this.vector3Value           = parameter.DefaultVector3Value;
            this.quaternionValue        = parameter.DefaultQuaternionValue;
            this.objectReferenceValue   = parameter.DefaultObjectValue;
            this.colorValue             = parameter.DefaultColorValue;
        }


        /// <summary>
        /// The Set methods each write a single slot with no play-mode check and no type check, so
        /// any slot can change whatever the parameter's type.
        /// </summary>
        public void SetBool(bool value)
        {
            this.boolValue = value;
        }

        public void SetInt(int value)
        {
            this.intValue = value;
        }

        public void SetFloat(float value)
        {
            this.floatValue = value;
        }

        public void SetString(string value)
        {
            this.stringValue = value;
        }

        public void SetVector3(Vector3 value)
        {
            this.vector3Value = value;
        }

        public void SetVector2(Vector2 value)
        {
            this.vector2Value = value;
        }

        public void SetQuaternion(Quaternion value)
        {
            this.quaternionValue = value;
        }

        public void SetColor(Color value)
        {
            this.colorValue = value;
        }

        public void SetObject(Object value)
        {
            this.objectReferenceValue = value;
        }
    }
}
