/*
 * Random-order and search helpers for any IList, using UnityEngine.Random.
 */
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Extensions
{
	public static class ListExtension
	{
		public static void Shuffle<T>(this IList<T> list)
		{
			var n = list.Count;
			while (n > 1)
			{
				n--;
				// Fisher-Yates shuffle: the int Range excludes its max, so k lies in 0..n and
				// every element can land in slot n.
				var k = Random.Range(0,n + 1);
				var value = list[k];
				list[k] = list[n];
				list[n] = value;
			}
		}

		public static T RandomElement<T>(this IList<T> list)
		{
			// An empty list indexes element 0 and throws.
			return list[Random.Range(0, list.Count)];
		}
		
		public static bool ContainsAll<T>(this IList<T> list, IList<T> collection)
		{
			// An empty collection returns true. A value repeated in collection needs only one
			// match in list.
			for (var i = 0; i < collection.Count; ++i)
			{
				if (list.Contains(collection[i]) == false)
					return false;
			}

			return true;
		}
		
		public static T FindLastOrDefault<T>(this IList<T> list, System.Predicate<T> predicate)
		{
			int i = list.Count;
			
			// Searches from the end and returns default when nothing matches.
			while (--i >= 0)
			{
				T item = list[i];
				
				if (predicate(item))
				{
					return item;
				}
			}
			
			return default;
		}
		
		public static T FindFirstOrDefault<T>(this IList<T> list, System.Predicate<T> predicate)
		{
			for (var i = 0; i < list.Count; ++i)
			{
				T item = list[i];
				
				if (predicate(item))
				{
					return item;
				}
			}
			
			return default;
		}
	}
}
