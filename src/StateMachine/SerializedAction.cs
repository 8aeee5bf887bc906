using System.Collections.Generic;
using System.Reflection;
using elbeRo.Extensions;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
	/// <summary>
	/// A wrapper class to serialize actions of state machines.
	/// </summary>
	public abstract class SerializedAction : AbstractGraphObject, IAction
	{
		#region Fields and properties

		/// <summary>
		/// The base method for all reflection binding queries
		/// in <see cref="CollectObjectsUsingParameters"/> and <see cref="IsUsingParameter"/>.
		/// </summary>
		private const BindingFlags parameterBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		
		/// <summary>
		/// The serialized value of <see cref="Enabled"/>.
		/// </summary>
		[SerializeField, HideInInspector]
		protected bool enabled = true;

		/// <summary>
		/// Determines wether this action is enabled.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		/// <summary>
		/// The serialized state as of the parent object.
		/// </summary>
		[SerializeField, HideInInspector]
		protected SerializedState parent;

		/// <summary>
		/// The parent of this action.
		/// </summary>
		public IState Parent
		{
			get { return parent; }
		}

		/// <summary>
		/// The shared graph controller of the state machine.
		/// </summary>
		public override IGraphController Controller
		{
			get { return parent.Controller; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called when the object becomes enabled.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			hideFlags = HideFlags.HideInHierarchy;
		}

		/// <summary>
		/// An override method to instantiate the serialized action.
		/// </summary>
		public virtual Object Instantiate(SerializedState parent, HideFlags hideFlags = HideFlags.HideAndDontSave)
		{
			var instance = Instantiate(this);
			instance.name = name;
			instance.parent = parent;
			instance.hideFlags = hideFlags;
			return instance;
		}

		/// <summary>
		/// Called when the state machine enters the given state, usually from another state node.
		/// </summary>
		public virtual void OnStateEnter() { }

		/// <summary>
		/// Called when the state machine exits the given state, usually to go to another state node.
		/// </summary>
		public virtual void OnStateExit() { }

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public virtual void OnStateUpdated() { }

		/// <summary>
		/// Called when the state machine is in the given state, this method can be used for physics calculations, which causes it to be updated on a per chosen rate.
		/// </summary>
		public virtual void OnStateFixedUpdated() { }

		/// <summary>
		/// Called when the state machine is in the given state, causing it to get updated at the end of all update functions.
		/// </summary>
		public virtual void OnStateLateUpdated() { }

		/// <summary>
		/// Callback for setting up animation IK (inverse kinematics).
		/// </summary>
		/// <param name="layer">The layer index of the Animator for which AnimatorIK is called.</param>
		public virtual void OnAnimatorIK(int layer) { }

		/// <summary>
		/// Callback for processing animation movements for modifying root motion.
		/// </summary>
		public virtual void OnAnimatorMove() { }

		/// <summary>
		/// Flags all fields which derive from type <see cref="AbstractParameter"/>, and the elements of arrays of them, in the given list.
		/// </summary>
		public virtual void CollectObjectsUsingParameters(IList<AbstractParameter> list)
		{
			var fields = GetType().GetAllFields<AbstractParameter>(parameterBindingFlags);
			for (int i = 0, length = fields.Length; i < length; i++)
			{
				var field = fields[i];
				var parameter = field.GetValue(this) as AbstractParameter;
				if (parameter != null)
				{
					list.Add(parameter);
				}
			}
			foreach (var field in GetType().GetAllFields<AbstractParameter[]>(parameterBindingFlags))
			{
				var parameters = field.GetValue(this) as AbstractParameter[];
				if (parameters != null)
				{
					foreach (var parameter in parameters) if (parameter != null) list.Add(parameter);
				}
			}
		}

		/// <summary>
		/// Cheks all fields, which derive from type <see cref="AbstractParameter"/> of the given type, for a <see cref="AbstractParameter"/> with the given name.
		/// </summary>
		/// <returns><c>true</c>, if using <see cref="AbstractParameter"/> with the given name, <c>false</c> otherwise.</returns>
		/// <param name="name">Parameters name.</param>
		public virtual bool IsUsingParameter(string name)
		{
			var fields = GetType().GetAllFields<AbstractParameter>(parameterBindingFlags);
			for (int i = 0, length = fields.Length; i < length; i++)
			{
				var field = fields[i];
				var parameter = field.GetValue(this) as AbstractParameter;
				if (parameter != null && parameter.Parameter && parameter.Parameter.name.Equals(name))
				{
					return true;
				}
			}
			return false;
		}
		#endregion
	}
}
