/*
 * Pooled dictionary: Get takes an instance from ObjectPoolManager, Dispose hands it back (for
 * example at the end of a using block), and OnReturnedToPool clears every entry.
 */
using System;
using System.Collections.Generic;

namespace elbeRo.Pooling 
{
	public class CachedDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IPoolObject, IDisposable
	{
		public static CachedDictionary<TKey, TValue> Get()
		{
			return ObjectPoolManager.CreateObject<CachedDictionary<TKey, TValue>>();
		}

		#region IPoolObject implementation

		public void OnReturnedToPool()
		{
			Clear ();
		}

		#endregion

		public void Dispose()
		{
			ObjectPoolManager.ReturnObject(this);
		}
	}
}
