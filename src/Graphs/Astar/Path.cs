/*
 * Immutable linked list of search steps: AddStep returns a new Path that points back at the old
 * one and adds the step cost, so branches share their common prefix.
 */
using System.Collections;
using System.Collections.Generic;

namespace elbeRo.Graphs.Astar
{
	class Path<N> : IEnumerable<N>
	{
		

		Path(N lastStep, Path<N> previousSteps, double totalCost)
		{
			this.LastStep = lastStep;
			this.PreviousSteps = previousSteps;
			this.TotalCost = totalCost;
		}

		public Path(N start) : this(start, null, 0) { }

		public N LastStep { get; private set; }

		public Path<N> PreviousSteps { get; private set; }

		public double TotalCost { get; private set; }

		public Path<N> AddStep(N step, double stepCost)
		{
			return new Path<N>(step, this, TotalCost + stepCost);
		}

		/// <summary>
		/// Yields from the last step back to the start: A, then AddStep(B,2), then AddStep(C,3)
		/// yields C, B, A with TotalCost 5.
		/// </summary>
		public IEnumerator<N> GetEnumerator()
		{
			for (Path<N> p = this; p != null; p = p.PreviousSteps)
				yield return p.LastStep;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
