/*
 * Serialized link from a node or graph to another node or nested graph, carrying slot names, solo
 * and mute flags and a tag. Runtime controllers ask it for the next node. Instantiate builds a
 * copy whose endpoints point into a cloned graph tree, matched by position in the root's recursive
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace elbeRo.Graphs
{
	[System.Serializable]
	public abstract class SerializedTransition : AbstractGraphObject, ITransition
	{
		[HideInInspector]
		[SerializeField]
		protected SerializedNode source;
		[HideInInspector]
		[SerializeField]
		protected SerializedNode destination;
		[HideInInspector]
		[SerializeField]
		protected SerializedGraph sourceGraph;
		[HideInInspector]
		[SerializeField]
		protected SerializedGraph destinationGraph;

		[HideInInspector]
		[SerializeField]
		private string fromSlot;
		[HideInInspector]
		[SerializeField]
		private string toSlot;

		[HideInInspector]
		[SerializeField]
		private int uniqueNameHash;

		[HideInInspector]
		[SerializeField]
		private bool solo = false;
		[HideInInspector]
		[SerializeField]
		private bool mute = false;

		[HideInInspector]
		[SerializeField]
		private string tag = "Untagged";

		protected SerializedTransition() { }

		public INode Source { get { return source; } }
		public INode Destination { get { return destination; } }

		public IGraph SourceGraph { get { return sourceGraph; } }
		public IGraph DestinationGraph { get { return destinationGraph; } }

		public string UniqueName { get { return name; } }
		public int UniqueNameHash { get { return uniqueNameHash; } }

		public bool Solo { get { return solo; } }
		public bool Mute { get { return mute; } }

		public string FromSlot { get { return fromSlot; } }
		public string ToSlot { get { return toSlot; } }

		/// <summary>
		/// Resolves through the source node first, then the source graph, and yields null when it
		/// has neither. Unity's bool test also treats a destroyed object as missing.
		/// </summary>
		public override IGraphController Controller
		{
			get
			{
				if(source)
				{
					return Source.Controller;
				}

				if(sourceGraph)
				{
					return sourceGraph.Controller;
				}

				return null;
			}
		}

		public string Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// Hidden from the hierarchy, and empty slot names default to Out and In so both ends
			// always carry a slot name.
			hideFlags = HideFlags.HideInHierarchy;

			if(string.IsNullOrEmpty(fromSlot))
			{
				fromSlot = "Out";
			}

			if(string.IsNullOrEmpty(toSlot))
			{
				toSlot = "In";
			}
		}

		protected virtual void OnDestroy() { }

		public virtual void OnTransitioned() { }

		public bool CompareTag(string tag)
		{
			return Tag.CompareTo(tag) == 0;
		}

		/// <summary>
		/// A destination graph takes precedence over the destination node, and control enters that
		/// graph at its first valid node.
		/// </summary>
		public virtual INode GetNextNode()
		{
			if(DestinationGraph != null)
			{
				return DestinationGraph.GetFirstValidNode();
			}

			return Destination;
		}


		public virtual bool Validate()
		{
			return true;
		}


		/// <summary>
		/// Endpoints are remapped by index, so the source and cloned trees must list graphs and
		/// nodes in the same order. A reference not found in the source lists becomes null in the
		/// copy, and sourceGraph and clonedGraph are added as an extra pair at the end of the graph
		/// lists, so the graph being cloned maps to its clone.
		/// </summary>
		public virtual Object Instantiate(IGraph sourceGraph, 
									  IGraph clonedGraph, 
									  HideFlags hideFlags = HideFlags.HideAndDontSave)
		{
			List<IGraph> sourceRecursiveGraphs = sourceGraph.Root.GraphsRecursive;
			List<IGraph> clonedRecursiveGraphs = clonedGraph.Root.GraphsRecursive;

			sourceRecursiveGraphs.Add(sourceGraph);
			clonedRecursiveGraphs.Add(clonedGraph);


			List<INode> sourceRecursiveNodes = sourceGraph.Root.NodesRecursive;
			List<INode> clonedRecursiveNodes = clonedGraph.Root.NodesRecursive;


			// Object.Instantiate copies the serialized fields, so the copy still points at the
			// original nodes until they are remapped below. The name is restored because Unity
			// appends a clone suffix, and UniqueName reads this name.
			SerializedTransition clone = Object.Instantiate(this);
			clone.name = name;
			clone.hideFlags = hideFlags;

			int sourceIndex = sourceRecursiveNodes.IndexOf(clone.source);
			clone.source = (sourceIndex >= 0) ? clonedRecursiveNodes[sourceIndex] as SerializedNode : null;

			int destinationIndex = sourceRecursiveNodes.IndexOf(clone.destination);
			clone.destination = (destinationIndex >= 0) ? clonedRecursiveNodes[destinationIndex] as SerializedNode : null;


			int destinationGraphIndex = sourceRecursiveGraphs.IndexOf(clone.destinationGraph);
			clone.destinationGraph = (destinationGraphIndex >= 0) ? clonedRecursiveGraphs[destinationGraphIndex] as SerializedGraph : null;

			int sourceGraphIndex = sourceRecursiveGraphs.IndexOf(clone.sourceGraph);
			clone.sourceGraph = (sourceGraphIndex >= 0) ? clonedRecursiveGraphs[sourceGraphIndex] as SerializedGraph : null;

			return clone;
		}
	}
}
