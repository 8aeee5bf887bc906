/*
 * Declares the node and transition contracts a graph is built from, plus a tag holder. A node sits
 * in a parent graph and reports its transitions by count and index, by destination node or graph,
 * or by slot; it can also clone itself into another graph. A transition joins a source node and
 * graph to a destination, names the slots it leaves and enters, and can be validated before it
 * yields the next node.
 */
using System.Collections.Generic;
using elbeRo.Utilities;
using UnityEngine;

namespace elbeRo.Graphs
{
	public interface INode : ITaggedGraphObject
	{
		IGraph Parent
		{
			get;
		}

		string UniqueName
		{
			get;
		}

		int NumTransitions
		{
			get;
		}

		INode GetNextNode();

		bool HasTransitionToNode( INode node );

		void GetTransitionsToNode( IList<ITransition> result, INode destinationNode );

		void GetTransitionsToGraph( IList<ITransition> result, IGraph destinationGraph );

		void GetTransitions( IList<ITransition> result, string slotName = null );

		ITransition GetTransitionAt( int index );

		/// <summary>
		/// With no System import, Object here is UnityEngine.Object, so callers must cast the clone
		/// to reach the INode members.
		/// </summary>
		Object Instantiate( IGraph parent, HideFlags hideFlags = HideFlags.HideAndDontSave );

		bool CompareTag( string tag );
	}

	public interface ITransition : IGraphObject
	{
		INode Source
		{
			get;
		}

		INode Destination
		{
			get;
		}

		IGraph SourceGraph
		{
			get;
		}

		IGraph DestinationGraph
		{
			get;
		}

		string FromSlot
		{
			get;
		}

		string ToSlot
		{
			get;
		}

		string UniqueName
		{
			get;
		}

		int UniqueNameHash
		{
			get;
		}

		bool Mute
		{
			get;
		}

		bool Solo
		{
			get;
		}

		bool Validate();

		INode GetNextNode();

		void OnTransitioned();

		Object Instantiate( IGraph sourceGraph, IGraph clonedGraph, HideFlags hideFlags = HideFlags.HideAndDontSave );
	}

	public interface ITaggedObject
	{
		string Tag
		{
			get;
			set;
		}
	}
}
