/*
 * Base of every graph asset part (graphs, nodes, transitions, actions, conditions, parameters): a
 * ScriptableObject carrying a GUID string, its hash, and the controller it belongs to.
 */
using UnityEngine;

namespace elbeRo.Graphs
{
	public abstract class AbstractGraphObject : ScriptableObject, IGraphObject
	{
		[SerializeField, HideInInspector]
		private string guid;

		public string Guid { get { return guid; } }

		public int GuidHash { get { return GraphUtilities.StringToHash(guid); } }

		public abstract IGraphController Controller { get; }

		protected virtual void OnEnable()
		{
			if (string.IsNullOrEmpty(guid))
			{
				InitGuid();
			}
		}

		public void InitGuid()
		{
			guid = System.Guid.NewGuid().ToString();
		}
	}
}
