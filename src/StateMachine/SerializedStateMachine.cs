using System;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;
using elbeRo.AssetVerifier.Attributes;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.StateMachine
{
    /// <summary>
    /// A state machine is the low level building blocks of finite state system.
    /// It hold all the states and transitions within a state machine.
    /// State Machines can also be encapsulated within a state as a sub state 
    /// machine.
    /// </summary>
    [Serializable]
    public class SerializedStateMachine : SerializedGraph, IStateMachine
    {
        /// <summary>
        /// The any state node position in the graph.
        /// </summary>
        [SerializeField, HideInInspector]
        private Vector3 anyStatePosition;

        /// <summary>
        /// The entry node position in the graph.
        /// </summary>
        [SerializeField, HideInInspector]
        private Vector3 entryPosition;

        /// <summary>
        /// The exit node position in the graph.
        /// </summary>
        [SerializeField, HideInInspector]
        private Vector3 exitPosition;

        /// <summary>
        /// The entry transitions.
        /// </summary>
        [SerializeField, HideInInspector, VerifyContiguous]
        public SerializedTransition[] entryTransitions;

        /// <summary>
        /// The any state transitions.
        /// </summary>
        [SerializeField, HideInInspector, VerifyContiguous]
        public SerializedTransition[] anyStateTransitions;






        /// <summary>
        /// The state that this state machine will enter when
        /// it activates.
        /// </summary>
        public IState DefaultState
        {
            get { return defaultNode as IState; }
        }

        /// <summary>
        /// The entry transitions.
        /// </summary>
        public ITransition[] EntryTransitions
        {
            get { return entryTransitions; }
        }

        /// <summary>
        /// The any state transitions.
        /// </summary>
        public ITransition[] AnyStateTransitions
        {
            get { return anyStateTransitions; }
        }

        public List<ITransition> AnyStateTransitionsRecursive
        {
            get
            {
                List<ITransition> transitions = new List<ITransition>();
                transitions.AddRange(anyStateTransitions);
                for (int i = 0; i < childGraphs.Count; i++)
                {
                    var childGraph = childGraphs[i] as IStateMachine;
                    transitions.AddRange(childGraph.AnyStateTransitionsRecursive);
                }
                return transitions;
            }
        }




        protected override void OnEnable()
        {
            base.OnEnable();

            // Because of persistency issues
            if (anyStateTransitions == null)
            {
                anyStateTransitions = new SerializedTransition[0];
            }

            // Because of persistency issues
            if (entryTransitions == null)
            {
                entryTransitions = new SerializedTransition[0];
            }
        }

        protected override void OnDestroy()
        {
            DestroyAllEntryTransitions();
            DestroyAllAnyStateTransitions();
            base.OnDestroy();
        }




        /// <summary>
        /// Destroys all the serialized transitions from the entry node.
        /// </summary>
        private void DestroyAllEntryTransitions()
        {
            int len = entryTransitions.Length;
            for (int i = len; --i >= 0; )
            {
                SerializedTransition transition = entryTransitions[i];
                if (transition != null)
                {
                    Destroy(transition);
                }
            }
        }

        /// <summary>
        /// Destroys all the serialized transitions from the any state.
        /// </summary>
        private void DestroyAllAnyStateTransitions()
        {
            int len = anyStateTransitions.Length;
            for (int i = len; --i >= 0; )
            {
                SerializedTransition transition = anyStateTransitions[i];
                if (transition != null)
                {
                    Destroy(transition);
                }
            }
        }



        /// <summary>
        /// Finds a state with a specified unique name.
        /// </summary>
        /// <param name="uniqueName">The unique name.</param>
        /// <returns>The state node reference.</returns>
        public IState FindStateByName(string uniqueName)
        {
            return (IState)FindNodeByName(uniqueName);
        }

        /// <summary>
        /// Finds a state with the specified guid hash.
        /// </summary>
        /// <param name="guidHash">The guid hash.</param>
        /// <returns>The state node reference.</returns>
        public IState FindState(int guidHash)
        {
            return (IState)FindNode(guidHash);
        }



        /// <summary>
        /// Does this state machine contain the specified transition as
        /// any state transition?
        /// </summary>
        /// <param name="transition">The transition reference.</param>
        /// <returns>True if it does otherwise false.</returns>
        public bool IsAnyStateTransition(ITransition transition)
        {
            for (int i = 0; i < anyStateTransitions.Length; i++)
            {
                if (anyStateTransitions[i] == (transition as SerializedTransition))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does this state machine contain the specified transition as
        /// entry transition?
        /// </summary>
        /// <param name="transition">The transition reference.</param>
        /// <returns>True if it does otherwise false.</returns>
        public bool IsEntryTransition(ITransition transition)
        {
            for (int i = 0; i < entryTransitions.Length; i++)
            {
                if (entryTransitions[i] == (transition as SerializedTransition))
                {
                    return true;
                }
            }
            return false;
        }





        /// <summary>
        /// Collect all the parameters being used within this state machine.
        /// </summary>
        /// <param name="list">The output parameter list.</param>
        public void CollectObjectsUsingParameters(IList<AbstractParameter> list)
        {
            CollectAnyStateTransitionParameters(list);
            CollectEntryTransitionParameters(list);
            CollectNodeParameters(list);
            CollectChildGraphParameters(list);
        }

        /// <summary>
        /// Collects the any state transition parameters.
        /// </summary>
        /// <param name="list">The output parameter list.</param>
        private void CollectAnyStateTransitionParameters(IList<AbstractParameter> list)
        {
            for (int i = 0; i < anyStateTransitions.Length; i++)
            {
                SerializedTransition transition = anyStateTransitions[i];
                if (transition != null)
                {
                    transition.CollectObjectsUsingParameters(list);
                }
            }
        }

        /// <summary>
        /// Collects the entry transition parameters.
        /// </summary>
        /// <param name="list">The output parameter list.</param>
        private void CollectEntryTransitionParameters(IList<AbstractParameter> list)
        {
            for (int i = 0; i < entryTransitions.Length; i++)
            {
                SerializedTransition transition = entryTransitions[i];
                if (transition != null)
                {
                    transition.CollectObjectsUsingParameters(list);
                }
            }
        }

        /// <summary>
        /// Collects all the state related parameters.
        /// </summary>
        /// <param name="list">The output list.</param>
        private void CollectNodeParameters(IList<AbstractParameter> list)
        {
            for (int i = 0, len = NodeCount; i < len; i++)
            {
                SerializedState state = nodes[i] as SerializedState;
                if (state != null)
                {
                    state.CollectObjectsUsingParameters(list);
                }
            }
        }


        /// <summary>
        /// Collects all the child graph parameters.
        /// </summary>
        /// <param name="list">The output list.</param>
        private void CollectChildGraphParameters(IList<AbstractParameter> list)
        {
            for (int i = 0, len = childGraphs.Count; i < len; i++)
            {
                SerializedStateMachine graph = childGraphs[i] as SerializedStateMachine;
                if (graph != null)
                {
                    graph.CollectObjectsUsingParameters(list);
                }
            }
        }

        /// <summary>
        /// Collect all the objects that is using this parameter.
        /// </summary>
        /// <param name="name">The paramter name.</param>
        /// <param name="list">The output list.</param>
        public void CollectObjectsUsingParameter(string name, IList<UnityEngine.Object> list)
        {
            CollectAnyStateTransitionsUsingParameter(name, list);
            CollectEntryTransitionsUsingParameter(name, list);
            CollectNodesTransitionsUsingParameter(name, list);
            CollectChildGraphsUsingParameter(name, list);
        }

        /// <summary>
        /// Collects all the entry transitions that is using the parameter.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="list">The output list.</param>
        private void CollectEntryTransitionsUsingParameter(string name, IList<UnityEngine.Object> list)
        {
            for (int i = 0; i < entryTransitions.Length; i++)
            {
                SerializedTransition transition = entryTransitions[i];
                if (transition != null && transition.IsUsingParameter(name))
                {
                    list.Add(transition);
                }
            }
        }


        /// <summary>
        /// Collects all the any state transition that is using the parameter.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="list">The output list.</param>
        private void CollectAnyStateTransitionsUsingParameter(string name, IList<UnityEngine.Object> list)
        {
            for (int i = 0; i < anyStateTransitions.Length; i++)
            {
                SerializedTransition transition = anyStateTransitions[i];
                if (transition != null && transition.IsUsingParameter(name))
                {
                    list.Add(transition);
                }
            }
        }

        /// <summary>
        /// Collects all the node (states) that is using the parameter.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="list">The output list.</param>
        private void CollectNodesTransitionsUsingParameter(string name, IList<UnityEngine.Object> list)
        {
            for (int i = 0, len = NodeCount; i < len; i++)
            {
                SerializedState state = nodes[i] as SerializedState;
                if (state)
                {
                    state.CollectObjectsUsingParameter(name, list);
                }
                if (state && state.IsUsingParameter(name))
                {
                    list.Add(state);
                }
            }
        }

        /// <summary>
        /// Collects all the child graph that is using the parameter.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="list">The output list.</param>
        private void CollectChildGraphsUsingParameter(string name, IList<UnityEngine.Object> list)
        {
            for (int i = 0, len = childGraphs.Count; i < len; i++)
            {
                SerializedStateMachine graph = childGraphs[i] as SerializedStateMachine;
                if (graph != null)
                {
                    graph.CollectObjectsUsingParameter(name, list);
                }
            }
        }




        public override void InstantiateTransitions(IGraph target, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            base.InstantiateTransitions(target, hideFlags);
            InstantiateAnyStateTransitions(target as SerializedGraph, hideFlags);
            InstantiateEntryTransitions(target as SerializedGraph, hideFlags);
        }

        /// <summary>
        /// Instantiates all the any state transitions.
        /// </summary>
        /// <param name="target">The state machine (state) that is instantiated.</param>
        /// <param name="hideFlags">The instantiated any state transitions hide flags.</param>
        /// <seealso cref="InstantiateTransitions"/>
        /// <seealso cref="InstantiateEntryTransitions"/>
        private void InstantiateAnyStateTransitions(SerializedGraph target, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            for (int i = 0; i < anyStateTransitions.Length; i++)
            {
                SerializedTransition clonedTransition = anyStateTransitions[i].Instantiate(this, target, hideFlags) as SerializedTransition;
                (target as SerializedStateMachine).anyStateTransitions[i] = clonedTransition;
            }
        }


        /// <summary>
        /// Instantiates all the entry transitions.
        /// </summary>
        /// <param name="target">The state machine (state) that is instantiated.</param>
        /// <param name="hideFlags">The instantiated entry transitions hide flags.</param>
        /// <seealso cref="InstantiateTransitions"/>
        /// <seealso cref="InstantiateAnyStateTransitions"/>
        private void InstantiateEntryTransitions(SerializedGraph target, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            for (int i = 0; i < entryTransitions.Length; i++)
            {
                SerializedTransition clonedTransition = entryTransitions[i].Instantiate(this, target, hideFlags) as SerializedTransition;
                (target as SerializedStateMachine).entryTransitions[i] = clonedTransition;
            }
        }




        /// <summary>
        /// Retrieves the first valid transition reference or checks from the state machine state.
        /// </summary>
        /// <returns>The node resutlt reference.</returns>
        public override INode GetFirstValidNode()
        {
            INode result = GraphUtilities.ValidateTransitions(entryTransitions);
            if (result == null)
            {
                result = base.GetFirstValidNode();
            }
            return result;
        }
    }
}
