using System;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;
using elbeRo.AssetVerifier.Attributes;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.StateMachine
{
    [Serializable]
    public class SerializedState : SerializedNode, IState
    {
        /// <summary>
        /// The actions of this state.
        /// </summary>
        [SerializeField, HideInInspector, VerifyContiguous]
        protected List<SerializedAction> actions;



        /// <summary>
        /// The parent state machine.
        /// </summary>
        public IStateMachine ParentStateMachine
        {
            get { return (IStateMachine)Parent; }
        }

        /// <summary>
        /// The number of actions.
        /// </summary>
        public int NumActions
        {
            get { return actions.Count; }
        }

        /// <summary>
        /// By default, a state supports only generic actions. (<see cref="SerializedAction"/>)
        /// </summary>
        public virtual Type[] ActionTypes
        {
            get { return new Type[] { typeof(SerializedAction) }; }
        }




        protected override void OnEnable()
        {
            base.OnEnable();
            if (actions == null) // On enabled can be called several times even if non destroyed.
            {
                actions = new List<SerializedAction>();
            }
        }

        protected override void OnDestroy()
        {
            DestroyAllActions();
            base.OnDestroy();
        }





        /// <summary>
        /// Destroys all the serialized actions.
        /// </summary>
        private void DestroyAllActions()
        {
            int len = actions.Count;
            for (int i = len; --i >= 0; )
            {
                SerializedAction action = actions[i];
                UnityEngine.Object.Destroy(action);
            }
        }




        /// <summary>
        /// Accessing the action at the specified index.
        /// </summary>
        /// <param name="i">The action index.</param>
        /// <returns>The action.</returns>
        public IAction GetActionAt(int i)
        {
            if (i >= 0 && i < NumActions)
            {
                return actions[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the first valid action of type T. 
        /// </summary>
        /// <typeparam name="T">The base action type.</typeparam>
        /// <returns>The generic valid action.</returns>
        public T GetAction<T>() where T : class, IAction
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action && typeof(T).IsAssignableFrom(action.GetType()))
                {
                    return action as T;
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves all the actions whose type is T.
        /// </summary>
        /// <typeparam name="T">The base action type.</typeparam>
        /// <param name="list">The output list.</param>
        public void GetActions<T>(IList<T> list) where T : class, IAction
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action && action is T)
                {
                    list.Add(action as T);
                }
            }
        }






        /// <summary>
        /// When a state enters.
        /// </summary>
        public virtual void OnEnter()
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnStateEnter();
                }
            }
            for (int i = 0, len = transitions.Count; i < len; i++)
            {
                ITransition transition = transitions[i] as ITransition;
                transition.OnStateEntered();
            }
        }

        /// <summary>
        /// When a state exits.
        /// </summary>
        public virtual void OnExit()
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnStateExit();
                }
            }
            for (int i = 0; i < transitions.Count; i++)
            {
                ITransition transition = transitions[i] as ITransition;
                transition.OnStateExit();
            }
        }

        /// <summary>
        /// When a state updates.
        /// </summary>
        public virtual void OnUpdate()
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnStateUpdated();
                }
            }
            for (int i = 0, len = transitions.Count; i < len; i++)
            {
                ITransition transition = transitions[i] as ITransition;
                transition.OnStateUpdated();
            }
        }

        /// <summary>
        /// When a state late updates.
        /// </summary>
        public virtual void OnLateUpdate()
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnStateLateUpdated();
                }
            }
        }

        /// <summary>
        /// When a state fixed updates.
        /// </summary>
        public virtual void OnFixedUpdate()
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnStateFixedUpdated();
                }
            }
        }

        /// <summary>
        /// When a state goes through animator IK.
        /// </summary>
        /// <param name="layer">The layer index.</param>
        public virtual void OnAnimatorIK(int layer)
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnAnimatorIK(layer);
                }
            }
        }

        /// <summary>
        /// When a state processes the animator's root motion.
        /// </summary>
        public virtual void OnAnimatorMove()
        {
            for (int i = 0, len = actions.Count; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.Enabled)
                {
                    actions[i].OnAnimatorMove();
                }
            }
        }






        public override UnityEngine.Object Instantiate(IGraph parent, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            SerializedState clonedObject = (SerializedState)base.Instantiate(parent, hideFlags);
            InstantiateActions(clonedObject, hideFlags);
            return clonedObject;
        }

        /// <summary>
        /// Instantiates all the actions. Called from Instantiate.
        /// </summary>
        /// <param name="clonedState">The instantiated state.</param>
        /// <param name="hideFlags">The state hide flags.</param>
        /// <seealso cref="Instantiate"/>
        private void InstantiateActions(SerializedState clonedState, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            for (int i = 0, len = NumActions; i < len; i++)
            {
                if (!actions[i])
                {
                    Debug.LogError("Trying to instantiate a empty action at index " + i + " : " + UniqueName);
                    continue;
                }
                clonedState.actions[i] = ((SerializedAction)actions[i].Instantiate(clonedState, hideFlags));
            }
        }




        /// <summary>
        /// The state collect the parameter from all of its transitions
        /// and actions.
        /// </summary>
        /// <param name="list">The output list of paramters.</param>
        public virtual void CollectObjectsUsingParameters(IList<AbstractParameter> list)
        {
            for (int i = 0, len = NumActions; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null)
                {
                    action.CollectObjectsUsingParameters(list);
                }
            }
            for (int i = 0; i < transitions.Count; i++)
            {
                SerializedTransition transition = transitions[i] as SerializedTransition;
                transition.CollectObjectsUsingParameters(list);
            }
        }

        /// <summary>
        /// The state collect the transitions that are using the parameter.
        /// </summary>
        /// <param name="name">The paramter name to search for.</param>
        /// <param name="list">The output list of object that use the parameter.</param>
        public virtual void CollectObjectsUsingParameter(string name, IList<UnityEngine.Object> list)
        {
            for (int i = 0; i < transitions.Count; i++)
            {
                SerializedTransition transition = transitions[i] as SerializedTransition;
                if (transition.IsUsingParameter(name))
                {
                    list.Add(transition);
                }
            }
        }




        /// <summary>
        /// Is this state is using the parameter from all of its actions
        /// and transitions?
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <returns>True if it does otherwise false.</returns>
        public virtual bool IsUsingParameter(string name)
        {
            for (int i = 0, len = NumActions; i < len; i++)
            {
                SerializedAction action = actions[i];
                if (action != null && action.IsUsingParameter(name))
                {
                    return true;
                }
            }
            for (int i = 0; i < transitions.Count; i++)
            {
                SerializedTransition transition = transitions[i] as SerializedTransition;
                if (transition.IsUsingParameter(name))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
