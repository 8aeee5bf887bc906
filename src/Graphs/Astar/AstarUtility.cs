/*
 * Builds the A* graph from a graph's recursive node list in two passes. The first pass wraps every
 * node accepted by nodeValidator (all nodes when it is null) and maps each INode to its wrapper.
 * The second pass walks each wrapper's transitions that pass transitionValidator and links their
 * targets through that map. The passes must run in this order, so every accepted target is already
 * in the map when edges are linked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Graphs.Astar
{
    class AstarUtility
    {
        /// <summary>
        /// nodesDictionary is handed back so a caller can map a start or goal INode to its
        /// AstarNode.
        /// </summary>
        internal static List<AstarNode> CreateGraph(IGraph graph, out Dictionary<INode, AstarNode> nodesDictionary, System.Predicate<INode> nodeValidator = null, 
            System.Predicate<ITransition> transitionValidator = null)
        {
            List<AstarNode> result = new List<AstarNode>();
            nodesDictionary = new Dictionary<INode, AstarNode>();
            List<INode> nodes = graph.NodesRecursive;
            int numNodes = nodes.Count;
            for (int i = 0; i < numNodes; i++)
            {
                INode node = nodes[i];
                if (nodeValidator == null || nodeValidator(node))
                {
                    AstarNode astarNode = new AstarNode(node);
                    result.Add(astarNode);
                    nodesDictionary[node] = astarNode;
                }
            }

            int numAstarNodes = result.Count;
            for (int i = 0; i < numAstarNodes; i++)
            {
                AstarNode astarNode = result[i];
                INode node = astarNode.Node;
                List<ITransition> transitions = new List<ITransition>();
                node.GetTransitions(transitions);
                int numTransitions = transitions.Count;
                for (int j = 0; j < numTransitions; j++)
                {
                    ITransition transition = transitions[j];
                    if (transitionValidator == null || transitionValidator(transition))
                    {
                        
                        INode nextNode = transition.GetNextNode();
                        // A transition with no target is skipped silently. A target that was
                        // filtered out, or is not in NodesRecursive, is logged as an error and
                        // skipped, so edges only join accepted nodes.
                        if (nextNode == null) continue;
                        if (!nodesDictionary.ContainsKey(nextNode))
                        {
                            Debug.LogError("target node was not found in the list of valid nodes, broken transition: " + transition.UniqueName);
                            continue;
                        }
                        astarNode.AddNeighbor(nodesDictionary[nextNode], transition);
                    }
                }
            }
            return result;
        }
    }
}
