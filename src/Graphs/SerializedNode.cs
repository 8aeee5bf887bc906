/*
 * Base asset for a node stored in a serialized graph: it holds its parent graph, a tag, a position
 * and the ordered list of outgoing transitions it owns. OnEnable repairs a null or empty tag and a
 * null transition list, and OnDestroy destroys every owned transition. Cloning takes two steps:
 * Instantiate copies the node and sets its parent, then InstantiateTransitions rebuilds the
 * clone's transition list against the target graph. The query methods filter transitions by
 * destination node, destination graph or slot, and append matches to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using elbeRo.General;
using elbeRo.AssetVerifier.Attributes;

namespace elbeRo.Graphs
{
    [Serializable]
    public abstract class SerializedNode : AbstractGraphObject, INode, ITaggedGraphObject
    {
        [SerializeField, HideInInspector]
        SerializedGraph parent = null;

        [SerializeField]
        string tag = "Untagged";

        [SerializeField, HideInInspector, VerifyContiguous]
        protected List<SerializedTransition> transitions;

        [SerializeField, HideInInspector]
        protected Vector3 position = Vector3.zero;

        public IGraph Parent { get { return parent; } }

        public string Tag 
        { 
            get { return tag; } 
            set { tag = value; }
        }

        /// <summary>
        /// Resolved through the parent graph's root on every read, so it depends on parent being
        /// set.
        /// </summary>
        public override IGraphController Controller { get { return Parent.Root.Controller; } }
        public int NumTransitions { get { return transitions.Count; } }
        public string UniqueName { get { return name; } }

        /// <summary>
        /// One list shared by every SerializedNode and reused by GetNextNode, which clears it
        /// before each use, so GetNextNode does not allocate a list per call.
        /// </summary>
        static IList<ITransition> cachedValidatingTransitions = new List<ITransition>();

        protected override void  OnEnable()
        {
            base.OnEnable();
            if (string.IsNullOrEmpty(tag))
            {
                tag = "Untagged";
            }

            if (transitions == null)
            {
                transitions = new List<SerializedTransition>();
            }

            // Applied on every enable, whatever flags were serialized with the node.
            hideFlags = HideFlags.HideInHierarchy;
        }

        protected virtual void OnDestroy()
        {
            DestroyAllTransitions();
        }

        void DestroyAllTransitions()
        {
            int count = transitions.Count;
            int index = count;
            // Destroys each transition from last index to first; the list itself keeps its
            // entries.
            while (--index >= 0)
            {
                SerializedTransition t = transitions[index];
                Destroy(t);
            }
        }

        /// <summary>
        /// Copies the node with Unity's Instantiate, restores its name, applies hideFlags and sets
        /// the parent. InstantiateTransitions then gives the copy its own transition list.
        /// </summary>
        public virtual UnityEngine.Object Instantiate(IGraph parent, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            SerializedNode result = Instantiate(this);
            result.name = name;
            result.hideFlags = hideFlags;
            result.parent = parent as SerializedGraph;
            return result;            
        }

        public virtual void InstantiateTransitions(IGraph graph, IGraph targetGraph, SerializedNode target, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            // The target list is cleared first, so repeated calls do not duplicate entries.
            // Destroyed or null source transitions are skipped, so the target list can be shorter
            // than the source.
            target.transitions.Clear();
            int count = transitions.Count;
            for(int i = 0; i < count; i++)
            {
                if (transitions[i])
                {
                    SerializedTransition instance = (SerializedTransition)transitions[i].Instantiate(graph, targetGraph, hideFlags);
                    target.transitions.Add(instance);
                }
            }
        }

        /// <summary>
        /// GetTransitions is called without a slot, so every transition of this node is considered,
        /// in list order.
        /// </summary>
        public virtual INode GetNextNode()
        {
            cachedValidatingTransitions.Clear();
            GetTransitions(cachedValidatingTransitions);            
            return GraphUtilities.ValidateTransitions(cachedValidatingTransitions);
        }

        public bool CompareTag(string tag)
        {
            // string.CompareTo compares by the current culture, and a null argument never matches
            // a non-null tag.
            return Tag.CompareTo(tag) == 0;
        }

        public bool HasTransitionToNode(INode node)
        {
            return transitions.Any(t => t.Destination == node);
        }

        public void GetTransitionsToNode(IList<ITransition> result, INode destinationNode)
        {
            for (int i = 0; i < transitions.Count; i++)
            {
                SerializedTransition t = transitions[i];
                if (t)
                {
                    if (t.Destination == destinationNode)
                    {
                        result.Add(t);
                    }
                }
                else
                {
                    // A null entry is logged with this node's name and its controller's name, and
                    // then skipped.
                    Debug.LogError("Transition is null" + UniqueName + " "+Controller.Name, this);
                }
            }
        }

        public void GetTransitionsToGraph(IList<ITransition> result, IGraph destinationGraph)
        {
            for (int i = 0; i < transitions.Count; i++)
            {
                if (transitions[i].DestinationGraph == destinationGraph)
                {
                    result.Add(transitions[i]);
                }
            }
        }

        public void GetTransitions(IList<ITransition> result, string slotName = null)
        {
            for (int i = 0; i < transitions.Count; i++)
            {
                SerializedTransition t = transitions[i];
                // A null or empty slotName keeps every transition; otherwise only transitions
                // whose FromSlot matches exactly are kept. Matches are appended to what result
                // already holds.
                if (string.IsNullOrEmpty(slotName) || t.FromSlot == slotName)
                {
                    result.Add(transitions[i]);
                }
            }
        }

        public ITransition GetTransitionAt(int index)
        {
            // Valid indexes run from 0 to NumTransitions - 1; any other index throws
            // ArgumentOutOfRangeException.
            return transitions[index];
        }
    }

}
