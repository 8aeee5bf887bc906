/*
 * Scriptable asset that owns a root serialized graph and registers itself as that graph's
 * controller. The Graph setter replaces the root only in the editor outside play mode, detaching
 * the old graph before attaching the new one. Instantiate clones the asset and its root graph,
 * links the cloned graph to the new controller, and only then copies transitions from the source
 * root into the cloned graph.
 */
using UnityEngine;
using System.Collections.Generic;
using elbeRo.Exceptions;
using elbeRo.General;
using elbeRo.Database;
using elbeRo.AssetVerifier.Attributes;

namespace elbeRo.Graphs
{

    public abstract class GraphController : ScriptableObject, IGraphController, IIdAsset
    {
        [SerializeField, HideInInspector, VerifyNotNull]
        protected SerializedGraph rootGraph;

        public string Name { get { return name; } }
        public abstract string Id { get; }
        public IGraph Graph
        {
            get { return rootGraph; }
            set
            {
                if (Application.isEditor && !Application.isPlaying)
                {
                    if (rootGraph)
                    {
                        rootGraph.SetController(null);
                    }
                    rootGraph = value as SerializedGraph;
                    if (rootGraph)
                    {
                        rootGraph.SetController(this);
                    }
                }
                else
                {
                    // Any assignment in play mode or in a built player throws instead of changing
                    // the graph.
                    throw new EditorOnlyException("The root graph should only modified in edit mode.");
                }
            }
        }

        [SerializeField, HideInInspector]
        string[] tags;

        protected virtual void OnEnable()
        {
            // A missing serialized tags array is replaced by an empty one, so later reads never
            // see null.
            if (tags == null)
            {
                tags = new string[0];
            }
        }

        protected virtual void OnDestroy()
        {
            ELBEROTools.DestroyImmediate(rootGraph, true);
        }

        public virtual IGraphController Instantiate(HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            GraphController result = Instantiate(this);
            // The name is restored because Unity's Instantiate gives the copy a name ending in
            // "(Clone)".
            result.name = name;
            result.hideFlags = hideFlags;
            result.rootGraph = (SerializedGraph)rootGraph.Instantiate(hideFlags);
            result.rootGraph.SetController(result);
            rootGraph.InstantiateTransitions(result.rootGraph, hideFlags);
            return result;
        }

        /// <summary>
        /// Matches are appended without clearing result; predicate is called on every node, so it
        /// must not be null.
        /// </summary>
        public void FindAllNodes(IList<INode> result, System.Predicate<INode> predicate)
        {
            List<INode> nodes = rootGraph.NodesRecursive;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (predicate(nodes[i]))
                {
                    result.Add(nodes[i]);
                }
            }
        }
    }
}
