/*
 * Wraps a graph node for A* search. It keeps its distinct neighbours in the order they were first
 * added, and for each neighbour every transition that leads there; AstarUtility fills it through
 * AddNeighbor.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using elbeRo.Graphs;

namespace elbeRo.Graphs.Astar
{
	class AstarNode : IHasNeighbours<AstarNode>
	{
		INode node;
		List<AstarNode> neighbors = new List<AstarNode>();
		Dictionary<AstarNode, List<ITransition>> neighborTransition = new Dictionary<AstarNode, List<ITransition>>();

		public AstarNode(INode node)
        {
			this.node = node;  
        }

        public IEnumerable<AstarNode> Neighbors
		{
			get
			{
				int numNeighbors = neighbors.Count;
				for(int i = 0; i < numNeighbors; i++)
				{
					yield return neighbors[i];
				}
			}
		}

		public INode Node { get { return node; } }

		/// <summary>
		/// Several transitions may reach one neighbour: each is appended to that neighbour's list,
		/// but the neighbour enters neighbors only once, so Neighbors never yields duplicates and
		/// GetTransitionToNeighbor returns the first transition recorded.
		/// </summary>
		public void AddNeighbor(AstarNode neighbor, ITransition transition)
		{
			if (!neighborTransition.ContainsKey(neighbor))
            {
				neighborTransition[neighbor] = new List<ITransition>();
            }
			neighborTransition[neighbor].Add(transition);

			if (!neighbors.Contains(neighbor))
            {
				neighbors.Add(neighbor);
            }
		}

		public ITransition GetTransitionToNeighbor(AstarNode neighbor)
		{
			if(neighborTransition.TryGetValue(neighbor, out List<ITransition> list))
            {
				return list.FirstOrDefault();
            }

			return null;
		}
	}
}
