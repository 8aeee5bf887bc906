using UnityEngine;
using System;
using elbeRo.Extensions;

namespace elbeRo.UI.Transition {

	/// <summary>
	/// Base of the transitions that tween a UI element between its "in" state, as it is set up, and its
	/// "out" state, the values the transition holds: TweenOut plays the tween forward, TweenIn plays it
	/// back. The tween is made once by CreateTween and kept.
	/// </summary>
	[AddComponentMenu("")]
	public abstract class AbstractTransition : MonoBehaviour {

		#region Serialized Fields

		[SerializeField]
		protected float time = 1f;

		[SerializeField]
		protected float delay;

		[SerializeField]
		protected GoEaseType easeType;

		[SerializeField]
		bool tweenIn = true;

		[SerializeField]
		bool tweenOut = true;

		#endregion

		GoTween tweenDoNotUseDirectly;

		protected abstract GoTween CreateTween ();

		#region Unity Events

		protected virtual void Awake () {
		}

		#endregion

		#region Properties

		public bool ShouldTweenIn {
			get {
				return tweenIn;
			}
		}

		public bool ShouldTweenOut {
			get {
				return tweenOut;
			}
		}

		GoTween Tween {
			get {
				if(tweenDoNotUseDirectly == null){
					tweenDoNotUseDirectly = CreateTween();
					tweenDoNotUseDirectly.pause();
					tweenDoNotUseDirectly.autoRemoveOnComplete = false;
					Go.addTween(tweenDoNotUseDirectly);
				}
				return tweenDoNotUseDirectly;
			}
		}

		#endregion

		#region Methods

		protected GoTweenConfig CreateConfig () {
			return new GoTweenConfig().setDelay(delay).setEaseType(easeType);
		}

		/// <summary>
		/// A delay below zero stands for the transition's own delay.
		/// </summary>
		public void TweenIn (float delay = -1, Action<AbstractTransition> onStart = null, Action<AbstractTransition> onComplete = null) {
			TweenInInternal(delay, onStart, onComplete);
		}

		public void TweenOut (float delay = -1, Action<AbstractTransition> onStart = null, Action<AbstractTransition> onComplete = null) {
			TweenOutInternal(delay, onStart, onComplete);
		}

		protected virtual void TweenInInternal (float delay = -1, Action<AbstractTransition> onStart = null, Action<AbstractTransition> onComplete = null) {
			Play(false, delay, onStart, onComplete);
		}

		protected virtual void TweenOutInternal (float delay = -1, Action<AbstractTransition> onStart = null, Action<AbstractTransition> onComplete = null) {
			Play(true, delay, onStart, onComplete);
		}

		/// <summary>
		/// Plays on from where the tween stands after the delay; onStart is called when the delay is over.
		/// </summary>
		void Play (bool forward, float delay, Action<AbstractTransition> onStart, Action<AbstractTransition> onComplete) {
			GoTween tween = Tween;
			tween.SetDelay(delay < 0 ? this.delay : delay);
			tween.goTo(tween.totalElapsedTime);
			tween.setOnBeginHandler(delegate(GoTween t) {
				if(onStart != null)
					onStart(this);
			});
			tween.setOnCompleteHandler(delegate(GoTween t) {
				if(onComplete != null)
					onComplete(this);
			});
			if(forward)
				tween.playForward();
			else
				tween.playBackwards();
		}

		/// <summary>
		/// Sets the element at once to the given point between in (0) and out (1).
		/// </summary>
		public void GoTo (float normalizedTime) {
			Tween.goTo(normalizedTime * Tween.duration, true);
		}

		public void SetDelay (float delay) {
			this.delay = delay;
		}

		#endregion
	}
}
