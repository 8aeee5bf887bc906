using System.Collections.Generic;

namespace elbeRo.Graphs.Astar
{
	internal interface IHasNeighbours<N>
	{
		IEnumerable<N> Neighbors
		{
			get;
		}
	}
}
