/*
 * Builds and tests 32-bit layer masks by setting bit n for each layer n, given by index or by name
 * through LayerMask.NameToLayer.
 */
using UnityEngine;

namespace elbeRo.Utilities
{
	public static class LayerMaskUtility
	{
		public static int OnlyIncluding(params int[] layers)
		{
			return CreateMask(layers);
		}

		public static int OnlyIncluding(params string[] layers)
		{
			return CreateMask(layers);
		}

		public static int EverythingBut(params int[] layers)
		{
			return ~CreateMask(layers);
		}

		public static bool ContainsLayer(LayerMask layerMask, int layer)
		{
			return (layerMask.value & (1 << layer)) != 0;
		}

		private static int CreateMask(params int[] layers)
		{
			int mask = 0;
			int i = 0;
			int count = layers.Length;

			while(i < count)
			{
				// Layers 3 and 5 give 8 | 32 = 40. No layers give 0, so EverythingBut() returns
				// -1, with every bit set.
				mask |= 1 << layers[i];
				i++;
			}
			
			return mask;
		}

		private static int CreateMask(params string[] layers)
		{
			int mask = 0;
			int i = 0;
			int count = layers.Length;

			while(i < count)
			{
				mask |= 1 << LayerMask.NameToLayer(layers[i]);
				i++;
			}
			
			return mask;
		}
	}
}
