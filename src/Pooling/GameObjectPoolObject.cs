/*
 * Serializable pool entry that pairs a prefab with a pre-allocation count, which both constructors
 * set to 1, plus a stack of free instances.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace elbeRo.Pooling 
{
	[Serializable]
	public class GameObjectPoolObject 
	{
		public GameObject prefab;
		public int preAllocationCount;

		/// <summary>
		/// Kept out of serialization, so this stack exists only at runtime and starts empty.
		/// </summary>
		[NonSerialized]
		public Stack<GameObject> freeInstances = new Stack<GameObject>();

		public GameObjectPoolObject (GameObject gameObject)
		{
			prefab = gameObject;
			preAllocationCount = 1;
		}

		public GameObjectPoolObject () 
		{
			prefab = null;
			preAllocationCount = 1;
		}
	}
}
