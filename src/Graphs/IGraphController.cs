/*
 * Owns a graph, inherits an Id, clones itself (hidden and unsaved by default) and fills a caller's
 * list with the nodes that match a predicate.
 */
using System.Collections.Generic;
using elbeRo.Database;
using UnityEngine;

namespace elbeRo.Graphs
{
	public interface IGraphController : IIdAsset
	{
		IGraph Graph
		{
			get;
		}

		string Name
		{
			get;
		}

		IGraphController Instantiate( HideFlags hideFlags = HideFlags.HideAndDontSave );

		void FindAllNodes( IList<INode> result, System.Predicate<INode> predicate );
	}
}
