/*
 * Base for state-machine conditions. It remembers the object that owns it, reaches the graph
 * controller through that owner, and offers no-op hooks for state entry, update, exit and
 * transition, plus a Validate that passes by default. Subclasses override only the hooks they
 * need. Instantiate copies a condition under a new owner, and two reflection helpers scan the
 * subclass's AbstractParameter fields to report which parameters it references.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using elbeRo.Attributes;
using elbeRo.Extensions;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Conditions
{
    public abstract class SerializedCondition : AbstractGraphObject, ICondition
    {
        #region Protected properties
		
        /// <summary>
        /// Serialized but hidden from the Inspector. Enabled reads and writes this field, and
        /// conditions start enabled.
        /// </summary>
        [SerializeField, HideInInspector]
        protected bool enabled = true;
        
        #endregion
        
        #region Implementation of ICondition

        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        /// <summary>
        /// Yields null when the owner does not implement IConditionalObject.
        /// </summary>
        public IConditionalObject Parent => parent as IConditionalObject;

        #endregion

        #region AbstractGraphObject

        /// <summary>
        /// Requires an owner that implements IConditionalObject; otherwise Parent is null and
        /// reading Controller throws.
        /// </summary>
        public override IGraphController Controller => Parent.Controller;

        #endregion

        #region Unity lifecycle

        protected override void OnEnable()
        {
            base.OnEnable();
            // Reapplied on every enable, so the condition stays hidden from hierarchy listings
            // even after being loaded.
            hideFlags = HideFlags.HideInHierarchy;
        }

        #endregion
        
        #region Public ICondition methods
        
        public virtual void OnStateEntered() { }
        
        public virtual void OnStateUpdated() { }
        
        public virtual void OnStateExit() { }
        
        /// <summary>
        /// Passes by default, so subclasses that fall back to base.Validate() succeed when they
        /// have nothing to evaluate.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }
        
        public virtual void OnTransitioned() { }
        
        public virtual Object Instantiate(ScriptableObject parent, HideFlags hideFlags = HideFlags.HideAndDontSave)
        {
            // Object.Instantiate appends "(Clone)" to the name, so the next line restores the
            // original name. The copy is then attached to the new owner and, by default, flagged
            // hidden and unsaved.
            var instance = Object.Instantiate(this);
            instance.name = name;
            instance.parent = parent;
            instance.hideFlags = hideFlags;
            return instance;
        }
        
        #endregion
        
        #region Private serialized properties
        
        [SerializeField, HideInInspector]
        private Object parent;
        /// <summary>
        /// Covers instance fields of any visibility, so private [SerializeField] parameter fields
        /// are included.
        /// </summary>
        private const BindingFlags parameterBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        
        #endregion

        #region Public methods

        /// <summary>
        /// Appends to the list rather than clearing it, so a caller can gather parameters from many
        /// conditions into one list. Fields left unset are skipped.
        /// </summary>
        public void CollectObjectsUsingParameters(IList<AbstractParameter> list)
        {
            var fields = GetType().GetAllFields<AbstractParameter>(parameterBindingFlags);
				
            // Find all fields that have type of AbstractParameter.
            for (int i = 0, max = fields.Length; i < max; i++)
            {
                var field = fields[i];
                var parameter = field.GetValue(this) as AbstractParameter;

                if (parameter != null)
                {
                    list.Add(parameter);
                }
            }
        }

        public bool IsUsingParameter(string name)
        {
            var fields = GetType().GetAllFields<AbstractParameter>(parameterBindingFlags);
				
            // Find all fields that have type of AbstractParameter.
            for (int i = 0, max = fields.Length; i < max; i++)
            {
                var field = fields[i];
                var parameter = field.GetValue(this) as AbstractParameter;

                // Matches the referenced parameter asset by exact, case-sensitive name. Fields
                // with no assigned asset are skipped, and the scan stops at the first match.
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
