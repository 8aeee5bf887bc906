/*
 * A graph of nodes that may hold child graphs: its root, its nodes by name or GUID hash, the node
 * to enter first, and the recursive lists that cloning remaps by index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Graphs
{
	public interface IGraph : IGraphObject
	{
		IGraph Root { get; }

		int NodeCount { get; }

		List<INode> NodesRecursive { get; }

		List<IGraph> GraphsRecursive { get; }

		INode FindNodeByName( string uniqueName );

		INode FindNode( int guidHash );

		INode GetFirstValidNode();
	}

	public interface ITaggedGraphObject : IGraphObject, ITaggedObject
	{
	}
}
