/*
 * Static helpers test two ints, floats or strings against each other using the relation a Comparer
 * value names, and return false for any Comparer value not matched.
 */
namespace elbeRo.StateMachine
{
	public static class StateMachineUtils
	{
		public static bool CompareInt(int a, int b, Comparer comparer)
		{
			switch (comparer)
			{
				case Comparer.NotEqual: return a != b;
				case Comparer.Equal: return a == b;
				case Comparer.Less: return a < b;
				case Comparer.LessOrEqual: return a <= b;
				case Comparer.Greater: return a > b;
				case Comparer.GreaterOrEqual: return a >= b;
			}
			// Reached only for a Comparer value outside the six cases, so an unlisted value counts
			// as a failed comparison.
			return false;
		}
		
		public static bool CompareFloat(float a, float b, Comparer comparer)
		{
			switch (comparer)
			{
				// Floats are compared exactly, so NaN makes every case false except NotEqual,
				// which is true.
				case Comparer.NotEqual: return a != b;
				case Comparer.Equal: return a == b;
				case Comparer.Less: return a < b;
				case Comparer.LessOrEqual: return a <= b;
				case Comparer.Greater: return a > b;
				case Comparer.GreaterOrEqual: return a >= b;
			}
			return false;
		}
		
		public static bool CompareString(string a, string b, Comparer comparer)
		{
			switch (comparer)
			{
				case Comparer.NotEqual: return a != b;
				case Comparer.Equal: return a == b;
				// CompareTo on a null a throws, while the Equal and NotEqual cases above accept
				// nulls.
				case Comparer.Less: return a.CompareTo(b) < 0;
				case Comparer.LessOrEqual: return a.CompareTo(b) <= 0;
				case Comparer.Greater: return a.CompareTo(b) > 0;
				case Comparer.GreaterOrEqual: return a.CompareTo(b) >= 0;
			}
			return false;
		}
	}
}
