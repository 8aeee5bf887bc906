/*
 * A serialized range of floats from min to max, set in the inspector within a MinMaxRange.
 */
using System;

namespace elbeRo.General
{
	[Serializable]
	public class MinMaxFloat
	{
		public float min;
		public float max;

		public MinMaxFloat()
		{
		}

		public MinMaxFloat(float min, float max)
		{
			this.min = min;
			this.max = max;
		}
	}
}
