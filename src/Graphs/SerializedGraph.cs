/*
 * Serialized graph: its nodes, its child graphs and the default node, with the controller set on
 * the root. NodesRecursive and GraphsRecursive walk the tree depth first in one fixed order, so a
 * clone lists its parts at the same indices as the original.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Graphs
{
	[Serializable]
	public abstract class SerializedGraph : AbstractGraphObject, IGraph
	{
		[SerializeField, HideInInspector]
		protected List<SerializedNode> nodes;

		[SerializeField, HideInInspector]
		protected List<SerializedGraph> childGraphs;

		[SerializeField, HideInInspector]
		protected SerializedNode defaultNode;

		[SerializeField, HideInInspector]
		private SerializedGraph parent;

		[SerializeField, HideInInspector]
		private GraphController controller;

		/// <summary>
		/// Root follows parent links up to the graph that has none, and Controller returns that
		/// root's controller field, so a controller set on a child graph is never reported.
		/// </summary>
		public IGraph Root { get { return parent ? parent.Root : this; } }

		public override IGraphController Controller { get { return parent ? parent.Controller : controller; } }

		public int NodeCount { get { return nodes.Count; } }

		public List<INode> NodesRecursive
		{
			get
			{
				// Own nodes come first, then each child's nodes in child order: a root with nodes
				// A, B and one child holding C yields A, B, C.
				List<INode> result = new List<INode>(nodes);
				for (int i = 0; i < childGraphs.Count; i++)
				{
					result.AddRange(childGraphs[i].NodesRecursive);
				}
				return result;
			}
		}

		public List<IGraph> GraphsRecursive
		{
			get
			{
				// Each graph comes before its descendants.
				List<IGraph> result = new List<IGraph> { this };
				for (int i = 0; i < childGraphs.Count; i++)
				{
					result.AddRange(childGraphs[i].GraphsRecursive);
				}
				return result;
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			hideFlags = HideFlags.HideInHierarchy;
			if (nodes == null)
			{
				nodes = new List<SerializedNode>();
			}
			if (childGraphs == null)
			{
				childGraphs = new List<SerializedGraph>();
			}
		}

		protected virtual void OnDestroy()
		{
			// A graph owns its nodes and child graphs, so destroying it destroys them too.
			for (int i = nodes.Count; --i >= 0;)
			{
				Destroy(nodes[i]);
			}
			for (int i = childGraphs.Count; --i >= 0;)
			{
				Destroy(childGraphs[i]);
			}
		}

		public void SetController(GraphController controller)
		{
			this.controller = controller;
		}

		public INode FindNodeByName(string uniqueName)
		{
			// Searches the whole tree and returns the first match in NodesRecursive order, or null
			// if none matches.
			return NodesRecursive.Find(n => n.UniqueName == uniqueName);
		}

		public INode FindNode(int guidHash)
		{
			return NodesRecursive.Find(n => n.GuidHash == guidHash);
		}

		public virtual INode GetFirstValidNode()
		{
			return defaultNode;
		}

		public virtual UnityEngine.Object Instantiate(HideFlags hideFlags = HideFlags.HideAndDontSave)
		{
			// The copy's lists still point at this graph's nodes and children; the loops below
			// replace each entry by index with a clone.
			SerializedGraph result = Instantiate(this);
			result.name = name;
			result.hideFlags = hideFlags;
			for (int i = 0; i < nodes.Count; i++)
			{
				result.nodes[i] = (SerializedNode)nodes[i].Instantiate(result, hideFlags);
			}
			// The default node is mapped by its index among this graph's own nodes; if it is not
			// among them, the clone gets null.
			int defaultIndex = nodes.IndexOf(defaultNode);
			result.defaultNode = defaultIndex >= 0 ? result.nodes[defaultIndex] : null;
			for (int i = 0; i < childGraphs.Count; i++)
			{
				SerializedGraph child = (SerializedGraph)childGraphs[i].Instantiate(hideFlags);
				// Linking the clone to the cloned parent makes its Root and Controller resolve
				// through the cloned tree.
				child.parent = result;
				result.childGraphs[i] = child;
			}
			return result;
		}

		public virtual void InstantiateTransitions(IGraph target, HideFlags hideFlags = HideFlags.HideAndDontSave)
		{
			// Nodes and child graphs are paired by index, so the target must have the same shape,
			// as a clone made by Instantiate does.
			SerializedGraph targetGraph = (SerializedGraph)target;
			for (int i = 0; i < nodes.Count; i++)
			{
				nodes[i].InstantiateTransitions(this, targetGraph, targetGraph.nodes[i], hideFlags);
			}
			for (int i = 0; i < childGraphs.Count; i++)
			{
				childGraphs[i].InstantiateTransitions(targetGraph.childGraphs[i], hideFlags);
			}
		}
	}
}
