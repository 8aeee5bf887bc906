/*
 * A state machine transition: a graph transition holding conditions. It is valid when all its
 * enabled conditions are, and hands the state's enter, update and exit to them.
 */
using System;
using System.Collections.Generic;
using elbeRo.Graphs;
using elbeRo.StateMachine.Conditions;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
	[Serializable]
	public abstract class SerializedTransition : elbeRo.Graphs.SerializedTransition, ITransition
	{
		[SerializeField, HideInInspector]
		protected List<SerializedCondition> conditions;

		public virtual Type[] ConditionTypes
		{
			get { return new Type[] { typeof(SerializedCondition) }; }
		}

		public int NumConditions { get { return conditions.Count; } }

		/// <summary>
		/// Counts as an exit when neither a destination node nor a destination graph is set.
		/// </summary>
		public bool IsExit { get { return destination == null && destinationGraph == null; } }

		public bool IsEntryTransition
		{
			// False when the source graph is not a state machine; otherwise that state machine
			// decides whether this is one of its entry transitions.
			get { return SourceGraph is IStateMachine stateMachine && stateMachine.IsEntryTransition(this); }
		}

		public bool IsAnyStateTransition
		{
			get { return SourceGraph is IStateMachine stateMachine && stateMachine.IsAnyStateTransition(this); }
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			// Created here when absent, since the other members read conditions without a null
			// check.
			if (conditions == null)
			{
				conditions = new List<SerializedCondition>();
			}
		}

		protected override void OnDestroy()
		{
			// The transition owns its condition objects and destroys them before its own base
			// cleanup.
			for (int i = conditions.Count; --i >= 0;)
			{
				Destroy(conditions[i]);
			}
			base.OnDestroy();
		}

		public override bool Validate()
		{
			for (int i = 0; i < conditions.Count; i++)
			{
				// Disabled conditions are skipped, and the first failing enabled one ends the
				// loop. With no enabled conditions, the base check alone decides. For example,
				// [valid, disabled-invalid, invalid] fails at the third.
				if (conditions[i].Enabled && !conditions[i].Validate())
				{
					return false;
				}
			}
			return base.Validate();
		}

		public void OnStateEntered()
		{
			for (int i = 0; i < conditions.Count; i++)
			{
				if (conditions[i].Enabled) conditions[i].OnStateEntered();
			}
		}

		public void OnStateUpdated()
		{
			for (int i = 0; i < conditions.Count; i++)
			{
				if (conditions[i].Enabled) conditions[i].OnStateUpdated();
			}
		}

		public void OnStateExit()
		{
			for (int i = 0; i < conditions.Count; i++)
			{
				if (conditions[i].Enabled) conditions[i].OnStateExit();
			}
		}

		public override void OnTransitioned()
		{
			base.OnTransitioned();
			for (int i = 0; i < conditions.Count; i++)
			{
				if (conditions[i].Enabled) conditions[i].OnTransitioned();
			}
		}

		public void CollectObjectsUsingParameters(IList<AbstractParameter> list)
		{
			// Unlike the state hooks, this and IsUsingParameter include disabled conditions, so
			// their parameter references are still found.
			for (int i = 0; i < conditions.Count; i++)
			{
				conditions[i].CollectObjectsUsingParameters(list);
			}
		}

		public bool IsUsingParameter(string name)
		{
			return conditions.Exists(c => c.IsUsingParameter(name));
		}

		public override UnityEngine.Object Instantiate(IGraph sourceGraph, IGraph clonedGraph, HideFlags hideFlags = HideFlags.HideAndDontSave)
		{
			SerializedTransition result = (SerializedTransition)base.Instantiate(sourceGraph, clonedGraph, hideFlags);
			for (int i = 0; i < conditions.Count; i++)
			{
				// Each slot of the clone's list is overwritten with a copy of the matching source
				// condition made for the clone, so the clone's list must already hold at least as
				// many entries as this one.
				result.conditions[i] = (SerializedCondition)conditions[i].Instantiate(result, hideFlags);
			}
			return result;
		}
	}
}
