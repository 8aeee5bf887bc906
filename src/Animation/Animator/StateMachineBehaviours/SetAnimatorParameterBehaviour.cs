/*
 * Sets one list of Animator parameters when a state or sub-state machine is entered and another
 * list when it is exited. AnimatorParameter holds one entry: its name, its type, the value field
 * that type reads, and the name's hash cached on first use. After OnStateMachineEnter has run
 * once, only the state-machine callbacks apply the lists, and the per-state callbacks do nothing.
 * SetAnimatorParameters makes the writes and builds a report, which is logged only when log is
 * set.
 */
using System;
using UnityEngine;

namespace elbeRo.Animation.Animator.StateMachineBehaviours
{
    [Serializable]
    public class AnimatorParameter
    {
        #region Fields
        public string name;
        public AnimatorControllerParameterType type;

        [HideInInspector]
        public bool altColor;
        /// <summary>
        /// Serves as the Bool value and, for a Trigger, chooses between setting and resetting it.
        /// </summary>
        [HideInInspector]
        public bool enable;
        [HideInInspector]
        public int intValue;
        [HideInInspector]
        public float floatValue;
        [SerializeField, HideInInspector]
        private int hash;
        #endregion
        #region Properties
        public int Hash
        {
            get
            {
                // Zero marks a hash not yet computed, so the name is hashed once and then reused.
                if (hash == 0)
                {
                    hash = UnityEngine.Animator.StringToHash(name);
                }
                return hash;
            }
        }
        #endregion
    }
    public class SetAnimatorParameterBehaviour : StateMachineBehaviourWrapper
    {
        #region Fields
        [SerializeField, HideInInspector]
        private AnimatorParameter[] onEnterParameters;
        [SerializeField, HideInInspector]
        private AnimatorParameter[] onExitParameters;
        [SerializeField]
        private bool log;
        [SerializeField]
        private string logName;

        private bool isStateMachine;
        #endregion

        #region Methods
        public override void OnStateMachineEnter(UnityEngine.Animator animator, int stateMachinePathHash)
        {
            var msg = logName + ": OnStateMachineEnter\n";
            // The flag is never reset, so this instance stays in state-machine mode from here on.
            isStateMachine = true;
            SetAnimatorParameters(onEnterParameters, animator, msg);
            base.OnStateMachineEnter(animator, stateMachinePathHash);
        }

        public override void OnStateMachineExit(UnityEngine.Animator animator, int stateMachinePathHash)
        {
            // The check makes sure the exit list is applied only after OnStateMachineEnter has run
            // on this instance.
            if (isStateMachine)
            {
                var msg = logName + ": OnStateMachineExit\n";
                SetAnimatorParameters(onExitParameters, animator, msg);
            }
            base.OnStateMachineExit(animator, stateMachinePathHash);
        }

        public override void OnStateEnter(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!isStateMachine)
            {
                var msg = logName + ": OnStateEnter\n";
                SetAnimatorParameters(onEnterParameters, animator, msg);
            }
            base.OnStateEnter(animator, stateInfo, layerIndex);
        }

        public override void OnStateExit(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!isStateMachine)
            {
                var msg = logName + ": OnStateExit\n";
                SetAnimatorParameters(onExitParameters, animator, msg);
            }
            base.OnStateExit(animator, stateInfo, layerIndex);
        }

        /// <summary>
        /// Each entry is written by hash with the setter for its type. A report line is added
        /// whether or not log is set; only the final Debug.LogError call depends on it.
        /// </summary>
        private void SetAnimatorParameters(AnimatorParameter[] parameters, UnityEngine.Animator animator, string logMessage = null)
        {
            for (int i = 0; i < parameters.Length; i++)
            {
                var par = parameters[i];
                switch (par.type)
                {
                    case AnimatorControllerParameterType.Bool:
                        animator.SetBool(par.Hash, par.enable);
                        logMessage += string.Format("Bool Parameter - {0} set to: {1}\n", par.name, par.enable);
                        break;
                    case AnimatorControllerParameterType.Float:
                        animator.SetFloat(par.Hash, par.floatValue);
                        logMessage += string.Format("Float Parameter - {0} set to: {1}\n", par.name, par.floatValue);
                        break;
                    case AnimatorControllerParameterType.Int:
                        animator.SetInteger(par.Hash, par.intValue);
                        logMessage += string.Format("Int Parameter - {0} set to: {1}\n", par.name, par.intValue);
                        break;
                    case AnimatorControllerParameterType.Trigger:
                        // With enable true the trigger is set; with false a pending trigger is
                        // cleared, so an exit list can cancel a trigger set on enter.
                        if (par.enable)
                        {
                            animator.SetTrigger(par.Hash);
                            logMessage += string.Format("Trigger - {0} set to: {1}\n", par.name, par.enable);
                        }
                        else
                        {
                            animator.ResetTrigger(par.Hash);
                            logMessage += string.Format("Parameter - {0} set to: {1}\n", par.name, par.enable);
                        }
                        break;
                }
            }
            if (log) Debug.LogError(logMessage);
        }
        #endregion
    }
}
