/*
 * Keeps a serializable snapshot of a state machine: the hash of its current state, plus one
 * ParameterRecord per controller parameter. The records are held in a serialized list and indexed
 * by name and by hash in two unserialized dictionaries. Records are rebuilt from a controller when
 * the object is constructed and again just before each serialization, and the dictionaries are
 * rebuilt from the list after deserialization. Each typed setter writes to the controller returned
 * by GetController when there is one, then to the matching record. Each getter reads from that
 * controller when present, otherwise from the record, and otherwise returns a fixed default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using elbeRo.Serialization;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
    /// <summary>
    /// Marked for both Unity serialization (Serializable, SerializeField) and data-contract
    /// serialization (DataContract, DataMember). Only fields carrying these attributes survive a
    /// round trip, so the lookup dictionaries have to be rebuilt afterwards.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class AbstractStateMachineRecord : SerializedUnique, IStateMachineRecord
    {
        /// <summary>
        /// Zero stands for no state: the constructor, Reset and SetState(null) all store 0. Any
        /// other value is the GuidHash of the last state passed to SetState.
        /// </summary>
        [SerializeField]
        [DataMember]
        private int currentStateUniqueHash;

        // Warning: Must have a public get_CurrentStateUniqueHash with [IgnoreDataMember]
        [IgnoreDataMember]
        public int CurrentStateUniqueHash { get { return currentStateUniqueHash; } }

        /// <summary>
        /// Every typed getter and setter, and OnSerializing, call this each time. A null result
        /// makes them fall back to the stored records.
        /// </summary>
        public abstract IStateMachineController GetController();

        // Initialize the Serializable Parameter record
        [SerializeField]
        [DataMember]
        private List<ParameterRecord> parameters = new List<ParameterRecord>();

        // Warning: Must have a public get_Parameters with [IgnoreDataMember]
        [IgnoreDataMember]
        public ParameterRecord[] Parameters { get { return parameters.ToArray(); } }

        // Dictionaries for quick lookup
        private Dictionary<string, ParameterRecord> stringParameterDictionary = new Dictionary<string, ParameterRecord>();
        /// <summary>
        /// Both dictionaries hold the same ParameterRecord objects as the list and are filled in
        /// step with it by SynchronizeParameters and OnDeserialized. They carry no DataMember, so
        /// nothing else restores them.
        /// </summary>
        private Dictionary<int, ParameterRecord> intParameterDictionary = new Dictionary<int, ParameterRecord>();

        /// <summary>
        /// A null controller is accepted and leaves the parameter list empty; the controller passed
        /// in is used directly, not the one GetController returns.
        /// </summary>
        public AbstractStateMachineRecord(IStateMachineController statemachineController)
        {
            // A new record starts with no current state.
            currentStateUniqueHash = 0;

            // Cache controller parameters
            SynchronizeParameters(statemachineController);
        }

        #region State
        /// <summary>
        /// Stores only the state's GuidHash, not the state object: a state whose GuidHash is 42
        /// leaves CurrentStateUniqueHash at 42, and null resets it to 0.
        /// </summary>
        public virtual void SetState(IState state)
        {
            if (state != null)
                currentStateUniqueHash = state.GuidHash;
            else
                currentStateUniqueHash = 0;
        }

        /// <summary>
        /// Empties the list and both dictionaries together so they stay consistent. Afterwards
        /// every FindParameter call logs a warning and returns null until SynchronizeParameters
        /// runs again, so getters without a controller return their defaults.
        /// </summary>
        public virtual void Reset()
        {
            currentStateUniqueHash = 0;
            parameters.Clear();
            stringParameterDictionary.Clear();
            intParameterDictionary.Clear();
        }

        // Initialize the lookup dictionaries on deserialization
        [OnDeserialized]
        private void OnDeserialized(StreamingContext streamingContext)
        {
            // Forwards the serializer callback to the virtual overload so subclasses can extend
            // post-load work. An override that skips the base call leaves the dictionaries out of
            // step with the loaded list.
            OnDeserialized();
        }

        protected virtual void OnDeserialized()
        {
            // Fresh dictionaries are created instead of cleared, because deserialization may leave
            // these unserialized fields without their initializer values.
            stringParameterDictionary = new Dictionary<string, ParameterRecord>();
            intParameterDictionary = new Dictionary<int, ParameterRecord>();

            int count = parameters.Count;
            for (int i = 0; i < count; ++i)
            {
                // Reads from the deserialized list, which is the only persisted copy of the
                // records.
                ParameterRecord parameter = parameters[i];
                // Indexer assignment, not Add, so duplicate names or hashes do not throw: a later
                // record with the same name replaces the earlier one in the dictionary, while both
                // stay in the list.
                stringParameterDictionary[parameter.name] = parameter;
                intParameterDictionary[parameter.hash] = parameter;
            }
        }

        // Make sure parameters are synced before gameobject is serialized
        [OnSerializing]
        private void OnSerializing(StreamingContext streamingContext)
        {
            // Runs SynchronizeParameters against the current controller right before the data is
            // written, so the saved records mirror the controller's live values.
            OnSerializing();
        }
        #endregion

        /// <summary>
        /// When GetController returns null nothing is synced and the existing records are written
        /// as they are. When a controller is present the list is rebuilt from scratch, so values
        /// set only on the records are replaced by the controller's.
        /// </summary>
        protected virtual void OnSerializing()
        {
            // Fetched once, so the null check and the sync use the same controller.
            IStateMachineController controller = GetController();
            if (controller != null)
                SynchronizeParameters(controller);
        }

        /// <summary>
        /// Rebuilds the list and both dictionaries from the controller's serialized parameters in
        /// index order. Previous records are discarded, not merged, so a parameter removed from the
        /// controller disappears here too.
        /// </summary>
        public void SynchronizeParameters(IStateMachineController statemachineController)
        {
            parameters.Clear();
            stringParameterDictionary.Clear();
            intParameterDictionary.Clear();

            // With a null controller the method only clears, leaving zero records.
            if (statemachineController != null)
            {
                int parameterCount = statemachineController.ParameterCount;
                for (int i = 0; i < parameterCount; ++i)
                {
                    IStateMachineParameter parameter = statemachineController.GetSerializedParameter(i);
                    // Object, GameObject and Instance parameters get no record, so lookups for
                    // them here always miss. SetObject on such a name still reaches the
                    // controller, but FindParameter logs a warning and no record changes;
                    // GetObject without a controller returns null.
                    if (parameter.Type != ParameterType.Object && parameter.Type != ParameterType.GameObject && parameter.Type != ParameterType.Instance)
                    {
                        // Create new record for new parameter
                        ParameterRecord parameterRecord = new ParameterRecord(parameter);
                        parameterRecord.objectValue = parameter.ObjectValue;
                        parameterRecord.instanceValue = parameter.InstanceValue;
                        // List order follows controller index order minus the skipped types, so a
                        // controller index may not match GetParameterAt. For example, with types
                        // Int, Object, Float, the Float record sits at index 1, not 2.
                        parameters.Add(parameterRecord);
                        // The dictionaries get the same object that was added to the list, so a
                        // change made through FindParameter is also visible through Parameters and
                        // GetParameterAt.
                        stringParameterDictionary[parameterRecord.name] = parameterRecord;
                        intParameterDictionary[parameterRecord.hash] = parameterRecord;
                    }
                }
            }
        }

        #region Parameters

        // Returns the parameter record located at the given index
        public ParameterRecord GetParameterAt(int index)
        {
            // Indexes the list directly, so an index outside 0 to Parameters.Length - 1 throws
            // ArgumentOutOfRangeException rather than returning null.
            return parameters[index];
        }

        // Returns a record that has the specified parameter name
        public ParameterRecord FindParameter(string name)
        {
            ParameterRecord parameter = null;
            // A miss logs a warning and returns null instead of throwing, and every typed accessor
            // relies on that null to pick its fallback. A null name makes the dictionary throw
            // ArgumentNullException.
            if (!stringParameterDictionary.TryGetValue(name, out parameter))
                Debug.LogWarning("Parameter: " + name + " cannot be found!");

            return parameter;
        }

        // Returns a record that has the specified parameter hash
        public ParameterRecord FindParameter(int hash)
        {
            ParameterRecord parameter = null;
            // Same contract as the name overload, keyed by the parameter hash.
            if (!intParameterDictionary.TryGetValue(hash, out parameter))
                Debug.LogWarning("Parameter with hash: " + hash + " cannot be found!");

            return parameter;
        }

        // Sets the value of an integer parameter.
        public void SetInt(string name, int value)
        {
            // Setters write the controller first and the record second, and the two steps are
            // independent. A missing record only logs a warning while the controller still takes
            // the value, and a missing controller still updates the record.
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetInt(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.intValue = value;
        }

        // Sets the value of an integer parameter.
        public void SetInt(int hash, int value)
        {
            // The hash overload sets the controller by hash and finds the record through the hash
            // dictionary, which is keyed by each record's stored hash field.
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetInt(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.intValue = value;
        }

        // Gets the current value of an integer parameter.
        public int GetInt(string name)
        {
            // Getters prefer the controller; the record is consulted only when GetController
            // returns null. When both are missing the result is 0.
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetInt(name);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.intValue;
            else
                return 0;
        }

        // Gets the current value of an integer parameter.
        public int GetInt(int hash)
        {
            // Same lookup order as GetInt(string); without a controller, an unknown hash logs a
            // warning and returns 0.
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetInt(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.intValue;
            else
                return 0;
        }

        // Sets the value of a bool parameter.
        public void SetBool(string name, bool value)
        {
            // Same two-step write as SetInt: controller, then record.
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetBool(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.boolValue = value;
        }

        // Sets the value of a bool parameter.
        public void SetBool(int hash, bool value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetBool(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.boolValue = value;
        }

        // Gets the current value of a boolean parameter.
        public bool GetBool(string name)
        {
            // Defaults to false when neither controller nor record exists.
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetBool(name);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.boolValue;
            else
                return false;
        }

        // Gets the current value of a boolean parameter.
        public bool GetBool(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetBool(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.boolValue;
            else
                return false;
        }

        // Sets the value of a float parameter.
        public void SetFloat(string name, float value)
        {
            // The float is stored on the record unchanged, with no clamping or rounding on that
            // path.
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetFloat(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.floatValue = value;
        }

        // Sets the value of a float parameter.
        public void SetFloat(int hash, float value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetFloat(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.floatValue = value;
        }

        // Gets the current value of a float parameter.
        public float GetFloat(string name)
        {
            // As in every getter, a present controller's value is returned even when the record
            // differs, for example after a record-only write made while no controller was
            // available.
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetFloat(name);

            // The 0.0f fallback cannot be told apart from a stored zero; the warning logged by
            // FindParameter is the only sign that the parameter was missing.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.floatValue;
            else
                return 0.0f;
        }

        // Gets the current value of a float parameter.
        public float GetFloat(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetFloat(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.floatValue;
            else
                return 0.0f;
        }

        // Sets the value of a string parameter.
        public void SetString(string name, string value)
        {
            // A null value is stored as is on the record.
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetString(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.stringValue = value;
        }

        // Sets the value of a string parameter.
        public void SetString(int hash, string value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetString(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.stringValue = value;
        }

        // Gets the current value of a string parameter.
        public string GetString(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetString(name);

            // Returns null both for a missing parameter and for a record whose stringValue is
            // null.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.stringValue;
            else
                return null;
        }

        // Gets the current value of a string parameter.
        public string GetString(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetString(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.stringValue;
            else
                return null;
        }

        // Sets the value of a color parameter.
        public void SetColor(string name, Color value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetColor(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.colorValue = value;
        }

        // Sets the value of a color parameter.
        public void SetColor(int hash, Color value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetColor(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.colorValue = value;
        }

        // Gets the current value of a color parameter.
        public Color GetColor(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetColor(name);

            // Missing parameters read as Color.black, RGBA (0, 0, 0, 1), not as a transparent
            // color.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.colorValue;
            else
                return Color.black;
        }

        // Gets the current value of a color parameter.
        public Color GetColor(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetColor(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.colorValue;
            else
                return Color.black;
        }

        // Sets the value of a vector2 parameter.
        public void SetVector2(string name, Vector2 value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetVector2(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.vector2Value = value;
        }

        // Sets the value of a vector2 parameter.
        public void SetVector2(int hash, Vector2 value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetVector2(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.vector2Value = value;
        }

        // Gets the current value of a vector2 parameter.
        public Vector2 GetVector2(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetVector2(name);

            // Vector3.zero converts implicitly to Vector2, dropping z, so this fallback equals the
            // Vector2.zero used by the hash overload.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.vector2Value;
            else
                return Vector3.zero;
        }

        // Gets the current value of a vector2 parameter.
        public Vector2 GetVector2(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetVector2(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.vector2Value;
            else
                return Vector2.zero;
        }

        // Sets the value of a vector3 parameter.
        public void SetVector3(string name, Vector3 value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetVector3(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.vector3Value = value;
        }

        // Sets the value of a vector3 parameter.
        public void SetVector3(int hash, Vector3 value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetVector3(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.vector3Value = value;
        }

        // Gets the current value of a vector3 parameter.
        public Vector3 GetVector3(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetVector3(name);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.vector3Value;
            else
                return Vector3.zero;
        }

        // Gets the current value of a vector3 parameter.
        public Vector3 GetVector3(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetVector3(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.vector3Value;
            else
                return Vector3.zero;
        }

        // Sets the value of a quaternion parameter.
        public void SetQuaternion(string name, Quaternion value)
        {
            // The quaternion is stored on the record without normalization.
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetQuaternion(name, value);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.quaternionValue = value;
        }

        // Sets the value of a quaternion parameter.
        public void SetQuaternion(int hash, Quaternion value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetQuaternion(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.quaternionValue = value;
        }

        // Gets the current value of a quaternion parameter.
        public Quaternion GetQuaternion(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetQuaternion(name);

            // Missing parameters read as Quaternion.identity, meaning no rotation, rather than an
            // all-zero quaternion.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.quaternionValue;
            else
                return Quaternion.identity;
        }

        // Gets the current value of a quaternion parameter.
        public Quaternion GetQuaternion(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetQuaternion(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.quaternionValue;
            else
                return Quaternion.identity;
        }

        // Sets the value of an object parameter.
        public void SetObject(string name, UnityEngine.Object value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetObject(name, value);

            // For parameters of type Object or GameObject this lookup misses, because
            // SynchronizeParameters skips them, so only the controller receives the value.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.objectValue = value;
        }

        // Sets the value of an object parameter.
        public void SetObject(int hash, UnityEngine.Object value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetObject(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.objectValue = value;
        }

        // Gets the current value of an object parameter.
        public UnityEngine.Object GetObject(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetObject(name);

            // Without a controller, Object-type parameters return null because they have no
            // record.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.objectValue;
            else
                return null;
        }

        // Gets the current value of an object parameter.
        public UnityEngine.Object GetObject(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetObject(hash);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.objectValue;
            else
                return null;
        }

        // Sets the value of an instance parameter.
        public void SetInstance(string name, object value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetInstance(name, value);

            // Instance parameters are likewise unrecorded, so this write lands only on the
            // controller and the lookup logs a warning.
            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                parameter.instanceValue = value;
        }

        // Sets the value of an instance parameter.
        public void SetInstance(int hash, object value)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                controller.SetInstance(hash, value);

            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                parameter.instanceValue = value;
        }

        // Gets the current value of an instance parameter.
        public object GetInstance(string name)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetInstance(name);

            ParameterRecord parameter = FindParameter(name);
            if (parameter != null)
                return parameter.instanceValue;
            else
                return null;
        }

        // Gets the current value of an instance parameter.
        public object GetInstance(int hash)
        {
            IStateMachineController controller = GetController();
            if (controller != null)
                return controller.GetInstance(hash);

            // Without a controller, an Instance parameter always reads as null here, with a
            // warning logged by FindParameter.
            ParameterRecord parameter = FindParameter(hash);
            if (parameter != null)
                return parameter.instanceValue;
            else
                return null;
        }
        #endregion
    }
}
