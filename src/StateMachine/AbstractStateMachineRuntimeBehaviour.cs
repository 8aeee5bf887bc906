using System.Collections.Generic;
using elbeRo.General;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
    public abstract class AbstractStateMachineRuntimeBehaviour : CachedMonoBehaviour
    {
        private IStateMachineRuntime runtime;
        /// <summary>
        /// Gets the runtime.
        /// </summary>
        /// <value>The runtime.</value>
        public IStateMachineRuntime Runtime { get { return runtime; } }

        public abstract IStateMachineController RuntimeController { get; }

        /// <summary>
        /// Gets the parameter overrides.
        /// </summary>
        /// <value>The parameter overrides.</value>
        public IList<ParameterOverride> ParameterOverrides { get { return parameterOverrides; } }

        [SerializeField, HideInInspector]
        private List<ParameterOverride> parameterOverrides = new List<ParameterOverride>();

        /// <summary>
        /// The Awake message is called after all objects are initialized so you can safely 
        /// speak to other objects or query them using for example GameObject.FindWithTag
        /// Each object has its Awake called before any of the Start functions. Thus you 
        /// cannot assume that another object is initialized. 
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            InitializeStateMachineRuntime();
        }

        /// <summary>
        /// OnDestroy is called when the GameObject is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            if (!IsApplicationShuttingDown && Runtime != null)
                Runtime.Dispose();
        }

        /// <summary>
        /// Update is called every frame, if the MonoBehaviour is enabled.
        /// </summary>
        private void Update()
        {
            if (Runtime != null)
                Runtime.Update();
        }

        /// <summary>
        /// This function is called every fixed framerate frame, if the MonoBehaviour is enabled.
        /// </summary>
        private void FixedUpdate()
        {
            if (Runtime != null)
                Runtime.FixedUpdate();
        }

        /// <summary>
        /// LateUpdate is called every frame, if the MonoBehaviour is enabled.
        /// </summary>
        private void LateUpdate()
        {
            if (Runtime != null)
                Runtime.LateUpdate();
        }

        /// <summary>
        /// Callback for setting up animation IK (inverse kinematics).
        /// </summary>
        /// <param name="layer">The index number of the layer being processed.</param>
        private void OnAnimatorIK(int layer)
        {
            if (Runtime != null)
                Runtime.OnAnimatorIK(layer);
        }

        /// <summary>
        /// Callback for processing animation movements for modifying root motion.
        /// </summary>
        private void OnAnimatorMove()
        {
            if (Runtime != null)
                Runtime.OnAnimatorMove();
        }

        /// <summary>
        /// Creates the StateMachine runtime instance. It's called in `#StateMachineRuntimeBehaviour:Awake`.
        /// </summary>
        /// <returns>The state machine instance.</returns>
        protected abstract IStateMachineRuntime CreateRuntime();

        protected void InitializeStateMachineRuntime()
        {
            runtime = CreateRuntime();

            runtime.ApplyParameterOverrides(ParameterOverrides);
        }

        /// <summary>
        /// Starts executing this state machine.
        /// </summary>
        public void Play()
        {
            Runtime.Start(null);
        }

        /// <summary>
        /// Starts executing this state machine on a specific state name.
        /// </summary>
        /// <param name="stateName">State name.</param>
        public void Play(string stateName)
        {
            Runtime.Play(stateName);
        }

        /// <summary>
        /// Stops the execution of this state machine. 
        /// </summary>
        public void Pause()
        {
            Runtime.Pause();
        }

        /// <summary>
        /// Continues the execution of this state machine. 
        /// </summary>
        public void Continue()
        {
            Runtime.Continue();
        }

        /// <summary>
        /// Stops the execution of this state machine.
        /// </summary>
        public void Stop()
        {
            Runtime.Stop();
        }

        /// <summary>
        /// Gets the overrides from the behaviour.
        /// </summary>
        /// <param name="overrides">Overrides result.</param>
        public void GetOverrides(IList<ParameterOverride> overrides)
        {
            overrides.Clear();
            for (int i = 0; i < parameterOverrides.Count; i++)
                overrides.Add(parameterOverrides[i]);
        }

        /// <summary>
        /// Synchronizes the parameter overrides from controller parameters.
        /// </summary>
        public void SyncParameterOverridesFromControllerParameters()
        {
            if (RuntimeController != null)
                SyncParameterOverridesInternal(RuntimeController);
            else
                ClearParameterOverrides();
        }

        private void SyncParameterOverridesInternal(IStateMachineController controller)
        {
            // Remove invalid parameter overrides
            RemoveAllInvalidParameterOverrides(controller);

            // Parameters not showed in editor will not be overriden
            for (int parameterIndex = 0; parameterIndex < controller.ParameterCount; parameterIndex++)
            {
                IStateMachineParameter parameter = controller.GetParameterAt(parameterIndex);
                if (CanOverrideParameter(parameter))
                {
                    // Search by name
                    ParameterOverride parameterOverride = parameterOverrides.Find(p => p.ParameterName.Equals(parameter.Name));
                    if (parameterOverride == null)
                        AddNewParameterOverride(parameter);
                    else if (!parameterOverride.Enabled)
                        UpdateParameterOverride(parameterOverride, parameter);
                }
            }
        }

        private void RemoveAllInvalidParameterOverrides(IStateMachineController controller)
        {
            // For all parameter overrides we already have
            for (int i = parameterOverrides.Count - 1; i >= 0; i--)
            {
                var parameterOverride = parameterOverrides[i];
                var parameter = controller.GetParameter(parameterOverride.ParameterName);
                if (parameter == null || !CanOverrideParameter(parameter))
                    parameterOverrides.RemoveAt(i);
            }
        }

        private bool CanOverrideParameter(IStateMachineParameter parameter)
        {
            return parameter.Type != ParameterType.Trigger
                && parameter.Type != ParameterType.Instance
                && !parameter.Hidden;
        }

        private void AddNewParameterOverride(IStateMachineParameter parameter)
        {
            ParameterOverride parameterOverride = new ParameterOverride(parameter);
            parameterOverrides.Add(parameterOverride);
        }

        private void UpdateParameterOverride(ParameterOverride parameterOverride, IStateMachineParameter parameter)
        {
            parameterOverride.FromStateMachineParameter(parameter);
        }

        private void ClearParameterOverrides()
        {
            parameterOverrides.Clear();
        }

        public bool HasParameter(int id)
        {
            return RuntimeController.HasParameter(id);
        }

        public bool HasParameter(string parameterName)
        {
            return RuntimeController.HasParameter(parameterName);
        }

        public void SetBool(int id, bool value)
        {
            RuntimeController.SetBool(id, value);
        }

        public void SetBool(string parameterName, bool value)
        {
            RuntimeController.SetBool(parameterName, value);
        }

        public bool GetBool(int id)
        {
            return RuntimeController.GetBool(id);
        }

        public bool GetBool(string parameterName)
        {
            return RuntimeController.GetBool(parameterName);
        }

        public void SetInt(int id, int value)
        {
            RuntimeController.SetInt(id, value);
        }

        public void SetInt(string parameterName, int value)
        {
            RuntimeController.SetInt(parameterName, value);
        }

        public int GetInt(int id)
        {
            return RuntimeController.GetInt(id);
        }

        public int GetInt(string parameterName)
        {
            return RuntimeController.GetInt(parameterName);
        }

        public void SetFloat(int id, float value)
        {
            RuntimeController.SetFloat(id, value);
        }

        public void SetFloat(string parameterName, float value)
        {
            RuntimeController.SetFloat(parameterName, value);
        }

        public float GetFloat(int id)
        {
            return RuntimeController.GetFloat(id);
        }

        public float GetFloat(string parameterName)
        {
            return RuntimeController.GetFloat(parameterName);
        }

        public void SetString(int id, string value)
        {
            RuntimeController.SetString(id, value);
        }

        public void SetString(string parameterName, string value)
        {
            RuntimeController.SetString(parameterName, value);
        }

        public string GetString(int id)
        {
            return RuntimeController.GetString(id);
        }

        public string GetString(string parameterName)
        {
            return RuntimeController.GetString(parameterName);
        }

        public void SetVector2(int id, Vector2 value)
        {
            RuntimeController.SetVector2(id, value);
        }

        public void SetVector2(string parameterName, Vector2 value)
        {
            RuntimeController.SetVector2(parameterName, value);
        }

        public Vector2 GetVector2(int id)
        {
            return RuntimeController.GetVector2(id);
        }

        public Vector2 GetVector2(string parameterName)
        {
            return RuntimeController.GetVector2(parameterName);
        }

        public void SetVector3(int id, Vector3 value)
        {
            RuntimeController.SetVector3(id, value);
        }

        public void SetVector3(string parameterName, Vector3 value)
        {
            RuntimeController.SetVector3(parameterName, value);
        }

        public Vector3 GetVector3(int id)
        {
            return RuntimeController.GetVector3(id);
        }

        public Vector3 GetVector3(string parameterName)
        {
            return RuntimeController.GetVector3(parameterName);
        }

        public void SetQuaternion(int id, Quaternion value)
        {
            RuntimeController.SetQuaternion(id, value);
        }

        public void SetQuaternion(string parameterName, Quaternion value)
        {
            RuntimeController.SetQuaternion(parameterName, value);
        }

        public Quaternion GetQuaternion(int id)
        {
            return RuntimeController.GetQuaternion(id);
        }

        public Quaternion GetQuaternion(string parameterName)
        {
            return RuntimeController.GetQuaternion(parameterName);
        }

        public void SetObject(int id, UnityEngine.Object value)
        {
            RuntimeController.SetObject(id, value);
        }

        public void SetObject(string parameterName, UnityEngine.Object value)
        {
            RuntimeController.SetObject(parameterName, value);
        }

        public UnityEngine.Object GetObject(int id)
        {
            return RuntimeController.GetObject(id);
        }

        public UnityEngine.Object GetObject(string parameterName)
        {
            return RuntimeController.GetObject(parameterName);
        }

        public void SetColor(int id, Color value)
        {
            RuntimeController.SetColor(id, value);
        }

        public void SetColor(string parameterName, Color value)
        {
            RuntimeController.SetColor(parameterName, value);
        }

        public Color GetColor(int id)
        {
            return RuntimeController.GetColor(id);
        }

        public Color GetColor(string parameterName)
        {
            return RuntimeController.GetColor(parameterName);
        }

        public void SetInstance(int id, object value)
        {
            RuntimeController.SetInstance(id, value);
        }

        public void SetInstance(string parameterName, object value)
        {
            RuntimeController.SetInstance(parameterName, value);
        }

        public object GetInstance(int id)
        {
            return RuntimeController.GetInstance(id);
        }

        public object GetInstance(string parameterName)
        {
            return RuntimeController.GetInstance(parameterName);
        }

        public void SetTrigger(int id)
        {
            RuntimeController.SetTrigger(id);
        }

        public void SetTrigger(string parameterName)
        {
            RuntimeController.SetTrigger(parameterName);
        }
    }
}
