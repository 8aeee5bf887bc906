/*
 * Holds one named, typed state-machine parameter as a graph object with two layers of values:
 * serialized defaults that are edited outside play mode, and nullable runtime copies used while
 * playing. In play mode each typed getter seeds its runtime copy from the matching default on
 * first read, and the setters write only the runtime copy, so play-time changes never alter the
 * saved defaults. Outside play mode the getters return the defaults and the runtime setters throw
 * PlayingOnlyException. The default, name, hash and type setters throw EditorOnlyException during
 * play, and name, hash and type also throw outside the editor. Changing a default notifies the
 * owning controller through StateMachineController.OnInvalidateController.
 */
using UnityEngine;

using elbeRo.Exceptions;
using elbeRo.Graphs;

namespace elbeRo.StateMachine.Parameters
{
    public sealed class SerializedParameter : AbstractGraphObject, IStateMachineParameter
    {
        /// <summary>
        /// Animator.StringToHash of the name. The Name setter keeps it in step, OnEnable refills it
        /// while it is zero, and it can also be set directly in the editor.
        /// </summary>
        [SerializeField]
        private int hash;

        /// <summary>
        /// Serialized defaults: the starting point for each runtime value in play mode and what
        /// every getter returns outside it.
        /// </summary>
        [SerializeField]
        private string defaultStringValue = string.Empty;

        [SerializeField]
        private bool defaultBoolValue;

        [SerializeField]
        private int defaultIntValue;

        [SerializeField]
        private float defaultFloatValue;

        [SerializeField]
        private Vector2 defaultVector2Value = Vector2.zero;

        [SerializeField]
        private Vector3 defaultVector3Value = Vector3.zero;

        [SerializeField]
        private Quaternion defaultQuaternionValue = Quaternion.identity;

        [SerializeField]
        private Color defaultColorValue = Color.black;

        [SerializeField]
        private Object defaultObjectValue;

        [SerializeField]
        private ParameterType type = ParameterType.Bool;

        [SerializeField]
        private bool hidden;
		
		/// <summary>
		/// Owning controller. It is returned through the graph-level Controller property and passed
		/// to OnInvalidateController when a default changes.
		/// </summary>
		[SerializeField]
        public StateMachineController controller;


        /// <summary>
        /// Runtime layer. These fields are private and lack SerializeField, so Unity does not save
        /// them. A null value means the slot has not been read or written yet, and the getter will
        /// seed it from the default.
        /// </summary>
        private bool? boolValue = null;

        private int? intValue = null;

        private float? floatValue = null;

        private string stringValue = null;

        private Vector2? vector2Value = null;

        private Vector3? vector3Value = null;

        private Quaternion? quaternionValue = null;

        private Color? colorValue = null;

        private Object objectValue = null;

        private object instanceValue = null;


        public SerializedParameter() { }

        
        /// <summary>
        /// Renaming also recomputes the hash, so hash lookups follow the new name; e.g. renaming to
        /// "Speed" stores Animator.StringToHash("Speed"). This is allowed only in the editor
        /// outside play mode.
        /// </summary>
        public string Name { 
            get { return this.name; }
            set
            {
                if (Application.isEditor && !Application.isPlaying)
                {
                    this.name = value;
                    this.hash = Animator.StringToHash(this.name);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        /// <summary>
        /// Setting the hash directly does not change the name, so the two can disagree until the
        /// next rename.
        /// </summary>
        public int Hash { 
            get { return this.hash; }
            set
            {
                if (Application.isEditor && !Application.isPlaying)
                {
                    this.hash = value;
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }


        /// <summary>
        /// Every typed runtime value below follows the same pattern. While playing, the first read
        /// copies the default into the nullable cache, and later reads and writes use the cache.
        /// Outside play mode, reads return the default and writes throw PlayingOnlyException.
        /// Example: with a default of false, play starts and the first read returns false and
        /// caches it. Setting true then makes later reads return true while DefaultBoolValue stays
        /// false.
        /// </summary>
        public bool BoolValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.boolValue.HasValue)
                    {
                        this.boolValue = this.DefaultBoolValue;
                    }
                    return this.boolValue.Value;
                }
                return this.DefaultBoolValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.boolValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public int IntValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.intValue.HasValue)
                    {
                        this.intValue = this.DefaultIntValue;
                    }
                    return this.intValue.Value;
                }
                return this.DefaultIntValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.intValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public float FloatValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.floatValue.HasValue)
                    {
                        this.floatValue = this.DefaultFloatValue;
                    }
                    return this.floatValue.Value;
                }
                return this.DefaultFloatValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.floatValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public string StringValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    // Strings use null as the unset marker, so assigning null at runtime makes the
                    // next read fall back to the default again.
                    if (this.stringValue == null)
                    {
                        this.stringValue = this.DefaultStringValue;
                    }
                    return this.stringValue;
                }
                return this.DefaultStringValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.stringValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public Vector2 Vector2Value 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.vector2Value.HasValue)
                    {
                        this.vector2Value = this.DefaultVector2Value;
                    }
                    return this.vector2Value.Value;
                }
                return this.DefaultVector2Value;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.vector2Value = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public Vector3 Vector3Value 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.vector3Value.HasValue)
                    {
                        this.vector3Value = this.DefaultVector3Value;
                    }
                    return this.vector3Value.Value;
                }
                return this.DefaultVector3Value;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.vector3Value = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public Quaternion QuaternionValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.quaternionValue.HasValue)
                    {
                        this.quaternionValue = this.DefaultQuaternionValue;
                    }
                    return this.quaternionValue.Value;
                }
                return this.DefaultQuaternionValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.quaternionValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public Color ColorValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    if (!this.colorValue.HasValue)
                    {
                        this.colorValue = this.DefaultColorValue;
                    }
                    return this.colorValue.Value;
                }
                return this.DefaultColorValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.colorValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public Object ObjectValue 
        { 
            get 
            {
                if (Application.isPlaying)
                {
                    // Uses Unity's truth test rather than a plain null check. An unassigned or
                    // destroyed object counts as unset and is replaced by the default on each
                    // read, so a runtime null never sticks while a default is set.
                    if (!this.objectValue)
                    {
                        this.objectValue = this.DefaultObjectValue;
                    }
                    return this.objectValue;
                }
                return this.DefaultObjectValue;
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.objectValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        /// <summary>
        /// There is no default layer. While playing it returns whatever was last assigned, which is
        /// null at first. Outside play mode both the read and the write throw PlayingOnlyException.
        /// </summary>
        public object InstanceValue
        {
            get
            {
                if (Application.isPlaying)
                {
                    return instanceValue;
                }

                throw new PlayingOnlyException();
            }
            set
            {
                if (Application.isPlaying)
                {
                    this.instanceValue = value;
                }
                else
                {
                    throw new PlayingOnlyException();
                }
            }
        }

        public bool Hidden { get { return this.hidden; } }

        /// <summary>
        /// Exposes the serialized controller field as the generic graph controller the base class
        /// declares.
        /// </summary>
        public override elbeRo.Graphs.IGraphController Controller { get { return this.controller; } }

        
        /// <summary>
        /// Within this class, changing the type neither clears nor converts any stored value; it
        /// only selects which value ToString reports.
        /// </summary>
        public ParameterType Type 
        { 
            get { return this.type; }
            set
            {
                if (Application.isEditor && !Application.isPlaying)
                {
                    this.type = value;
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        /// <summary>
        /// Every default setter below works the same way. It is allowed only outside play mode and
        /// throws EditorOnlyException while playing. After storing the value it calls
        /// OnInvalidateController with the owning controller, or with null when Controller is not a
        /// StateMachineController.
        /// </summary>
        public Vector2 DefaultVector2Value 
        { 
            get { return this.defaultVector2Value; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultVector2Value = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public Vector3 DefaultVector3Value 
        { 
            get { return this.defaultVector3Value; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultVector3Value = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public Quaternion DefaultQuaternionValue 
        { 
            get { return this.defaultQuaternionValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultQuaternionValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public Color DefaultColorValue 
        { 
            get { return this.defaultColorValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultColorValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public Object DefaultObjectValue 
        { 
            get { return this.defaultObjectValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultObjectValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public bool DefaultBoolValue 
        { 
            get { return this.defaultBoolValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultBoolValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public int DefaultIntValue 
        { 
            get { return this.defaultIntValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultIntValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public float DefaultFloatValue 
        { 
            get { return this.defaultFloatValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultFloatValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }

        public string DefaultStringValue 
        { 
            get { return this.defaultStringValue; }
            set
            {
                if (!Application.isPlaying)
                {
                    this.defaultStringValue = value;
                    StateMachineController.OnInvalidateController(Controller as StateMachineController);
                }
                else
                {
                    throw new EditorOnlyException();
                }
            }
        }


        /// <summary>
        /// Runs the base enable logic first, then hides the object from the hierarchy view. It
        /// fills the hash from the name only while the hash is zero, so a stored non-zero hash is
        /// kept even if it differs from the name's hash.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            this.hideFlags = HideFlags.HideInHierarchy;
            if (this.hash == 0)
            {
                this.hash = Animator.StringToHash(this.name);
            }
        }

        /// <summary>
        /// Overwrites only the runtime layer, never the defaults, and does so without a play-mode
        /// check. Value-type slots come back set, so later reads skip default seeding. A null
        /// string in the record leaves the string unset, so it reseeds from the default on the next
        /// read.
        /// </summary>
        public void InitializeFromRecord(ParameterRecord parameter)
        {
            this.boolValue        = parameter.boolValue;
            this.intValue         = parameter.intValue;
            this.floatValue       = parameter.floatValue;
            this.stringValue      = parameter.stringValue;
            this.vector2Value     = parameter.vector2Value;
            this.vector3Value     = parameter.vector3Value;
            this.quaternionValue  = parameter.quaternionValue;
            this.colorValue       = parameter.colorValue;
            // The record does not serialize these references, so they are null after a round trip.
            // The ?? keeps the current runtime references in that case instead of clearing them.
            this.objectValue      = parameter.objectValue      ?? this.objectValue;
            this.instanceValue    = parameter.instanceValue    ?? this.instanceValue;
        }
        
        /// <summary>
        /// Formats the value chosen by Type through the public getters, so in edit mode it shows
        /// the defaults. Instance reads the field directly, which avoids the getter's exception
        /// outside play mode, and Trigger reports its bool. A type not listed falls back to the
        /// base string.
        /// </summary>
        public override string ToString()
        {
			switch (this.Type)
			{
				case ParameterType.Bool:          return this.BoolValue.ToString();
				case ParameterType.Int:           return this.IntValue.ToString();
				case ParameterType.Float:         return this.FloatValue.ToString();
				case ParameterType.String:        return this.StringValue.ToString();
				case ParameterType.Vector2:       return this.Vector2Value.ToString();
				case ParameterType.Vector3:       return this.Vector3Value.ToString();
				case ParameterType.Quaternion:    return this.QuaternionValue.ToString();
				case ParameterType.Object:        return this.ObjectValue != null ? this.ObjectValue.ToString() : "null";
				case ParameterType.GameObject:    return this.ObjectValue != null ? this.ObjectValue.ToString() : "null";
				case ParameterType.Instance:      return this.instanceValue != null ? this.instanceValue.ToString() : "null";
				case ParameterType.Color:         return this.ColorValue.ToString();
				case ParameterType.Trigger:       return this.BoolValue.ToString();
			}
			return base.ToString();
        }
    }
}
