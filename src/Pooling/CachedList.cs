/*
 * Pooled list: Get draws an instance from ObjectPoolManager, Dispose returns it so a using block
 * works, and OnReturnedToPool empties it.
 */
using System;
using System.Collections.Generic;

namespace elbeRo.Pooling 
{
	public class CachedList<T> : List<T>, IPoolObject, IDisposable
	{
		public static CachedList<T> Get()
		{
			return ObjectPoolManager.CreateObject<CachedList<T>>();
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
