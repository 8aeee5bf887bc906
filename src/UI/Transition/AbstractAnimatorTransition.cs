/*
 * Animator-driven transition. The tween carries no properties and only supplies timing. When a
 * tween in or out starts, the subclass's PerformAction runs. Awake hashes the configured parameter
 * name once, and subclasses read the cached value through ParameterHash.
 */
using UnityEngine;
using System;

namespace elbeRo.UI.Transition {

	[AddComponentMenu("")]
	public abstract class AbstractAnimatorTransition : AbstractTransition {

		#region Serialized Fields

		[SerializeField]
		Animator target = null;

		[SerializeField]
		string parameterName;

		#endregion

		protected abstract void PerformAction ();

		#region Unity Events

		int parameterHash = new int();

		protected override void Awake () {
			base.Awake();
            // The name is hashed only once, here, so a parameter name changed after Awake is not
            // picked up.
            parameterHash = Animator.StringToHash(parameterName);
        }

		#endregion

		#region Properties

		protected Animator Target {
			get {
				// When no Animator was assigned in the Inspector, this falls back to one on the
				// same GameObject and caches it in the field.
				if(!target){
					target = GetComponent<Animator>();
				}
				return target;
			}
		}

		protected int ParameterHash {
			get {
				return parameterHash;
			}
		}
		#endregion

		protected override GoTween CreateTween () {
			return new GoTween(this.transform, time, CreateConfig());
		}

		protected override void TweenInInternal (float delay = -1, Action<AbstractTransition> onStart = null, Action<AbstractTransition> onComplete = null) {
			// Wraps the caller's onStart so the animator action runs first and the caller is then
			// notified with this transition.
			base.TweenInInternal(delay, delegate(AbstractTransition t) {
				PerformAction();
				if(onStart != null)
					onStart(this);
			}, onComplete);
		}

		protected override void TweenOutInternal (float delay = -1, Action<AbstractTransition> onStart = null, Action<AbstractTransition> onComplete = null) {
			base.TweenOutInternal(delay, delegate(AbstractTransition t) {
				PerformAction();
				if(onStart != null)
					onStart(this);
			}, onComplete);
		}

	}
}
