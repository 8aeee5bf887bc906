/*
 * Fires one Animator trigger chosen at random, with each entry's chance proportional to its
 * coefficient. The choice is made when the owning sub-state machine is entered or, for a plain
 * state, on state entry. ActivateRandomTrigger compares a random roll against running sums of the
 * coefficients, whose total is computed in Awake.
 */
using System;
using elbeRo.Attributes;
using UnityEngine;

namespace elbeRo.Animation.Animator.StateMachineBehaviours
{
    [Serializable]
    public class TriggerProbability
    {
        #region Fields
        [Name("Trigger")]
        public string name;
        public float probabilityCoefficient;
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
    public class RandomTriggerBehaviour : StateMachineBehaviourWrapper
    {
        #region Fields
        [SerializeField, HideInInspector]
        private TriggerProbability[] possibleTriggers;
        [SerializeField]
        private bool log;
        [SerializeField]
        private string logName;

        private float totalCoefficient;
        private bool isStateMachine;
        #endregion
        /// <summary>
        /// Recomputes the coefficient sum on every read and also stores it in totalCoefficient, the
        /// value that ActivateRandomTrigger uses.
        /// </summary>
        public float GetProbability
        {
            get
            {
                totalCoefficient = 0;
                for (var i = 0; i < possibleTriggers.Length; i++) totalCoefficient += possibleTriggers[i].probabilityCoefficient;
                return totalCoefficient;
            }
        }
        #region Methods
        void Awake()
        {
            if (Application.isPlaying)
            {
                totalCoefficient = 0;
                for (var i = 0; i < possibleTriggers.Length; i++) totalCoefficient += possibleTriggers[i].probabilityCoefficient;
            }
        }

        public override void OnStateMachineEnter(UnityEngine.Animator animator, int stateMachinePathHash)
        {
            if (log) Debug.LogError(logName + ": OnStateMachineEnter");
            // The flag is never cleared, so after this OnStateEnter stops choosing and a trigger
            // is chosen once per sub-state machine entry.
            isStateMachine = true;
            ActivateRandomTrigger(ref animator);
            base.OnStateMachineEnter(animator, stateMachinePathHash);
        }

        public override void OnStateEnter(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!isStateMachine)
            {
                if (log) Debug.LogError(logName + ": OnStateEnter");
                ActivateRandomTrigger(ref animator);
            }
            base.OnStateEnter(animator, stateInfo, layerIndex);
        }

        private void ActivateRandomTrigger(ref UnityEngine.Animator animator)
        {
            // Coefficients 1 and 3 give a total of 4: a roll of 0.5 is below the first sum, 1, and
            // picks the first trigger, while a roll of 2 falls through to the sum 4 and picks the
            // second. If every coefficient is zero, or the roll equals the total, no sum exceeds
            // the roll and no trigger is set.
            var rnd = UnityEngine.Random.Range(0.0f, totalCoefficient);
            float accum = 0;
            for (int i = 0, length = possibleTriggers.Length; i < length; ++i)
            {
                accum += possibleTriggers[i].probabilityCoefficient;
                if (rnd < accum)
                {
                    animator.SetTrigger(possibleTriggers[i].Hash);
                    if (log) Debug.Log(logName + ": activated random trigger: " + possibleTriggers[i].name);
                    return;
                }
            }
        }
        #endregion
    }
}
