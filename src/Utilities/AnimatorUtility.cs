/*
 * Constant placeholder text; being const, its value is built into each assembly that calls it.
 */
using UnityEngine;

namespace elbeRo.Utilities
{
	public static class AnimatorUtility
	{
		public const string noParameter = "<None>";
	}
}
