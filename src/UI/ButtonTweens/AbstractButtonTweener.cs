/*
 * Drives a paused, reusable tween on a subclass-supplied target and property, playing it forward
 * with easeIn on start and backwards with easeOut on stop. A stop midway reverses from the current
 * point. The tween is built once on first access to CurrentTween and registered with Go. Disabling
 * or returning to the pool rewinds it to the start.
 */
using elbeRo.General;
using UnityEngine;

namespace elbeRo.UI.ButtonTweens
{
	public abstract class AbstractButtonTweener : CachedMonoBehaviour
	{
		[SerializeField] protected float delay;
		[SerializeField] protected GoEaseType easeIn;
		[SerializeField] protected GoEaseType easeOut;
		[SerializeField] protected float time = 1f;
		[SerializeField] protected GoUpdateType updateMethod = GoUpdateType.TimeScaleIndependentUpdate;

		/// <summary>
		/// Read through CurrentTween so it is built before use.
		/// </summary>
		protected GoTween currentTweenDoNotUseDirectly;
		/// <summary>
		/// Set only inside the CurrentTween getter, so CurrentTween must be read before using it.
		/// </summary>
		AbstractTweenProperty tweenProperty;

		protected abstract AbstractTweenProperty CreateTweenProperty();

		protected abstract object GetTweenTarget();

		protected GoTween CurrentTween
		{
			get
			{
				if (currentTweenDoNotUseDirectly == null)
				{
					currentTweenDoNotUseDirectly =
						new GoTween(
							GetTweenTarget(), 
							time, 
							new GoTweenConfig()
							.setDelay(delay)
							.setUpdateType(updateMethod));

					tweenProperty = CreateTweenProperty();
					currentTweenDoNotUseDirectly.addTweenProperty(tweenProperty);					
					// Paused so it doesn't play on registration, and kept after completion so
					// later calls reuse it.
					currentTweenDoNotUseDirectly.pause();
					currentTweenDoNotUseDirectly.autoRemoveOnComplete = false;
					Go.addTween(currentTweenDoNotUseDirectly);
				}

				return currentTweenDoNotUseDirectly;
			}
		}

		protected virtual void OnDisable()
		{
			// Skipped during shutdown so the getter doesn't build and register a tween then.
			if (!IsApplicationShuttingDown)
			{
				CurrentTween.restart(true);
				CurrentTween.pause();
				CurrentTween.goTo(0f, true);
			}
		}

		protected virtual void StartTween()
		{
			// Reading CurrentTween here sets tweenProperty. The property is prepared at position
			// zero, and then the saved position is restored so play goes on from there.
			float elapsedTime = CurrentTween.totalElapsedTime;
			CurrentTween.goTo(0f, true);
			tweenProperty.prepareForUse();
			CurrentTween.goTo(elapsedTime);

			CurrentTween.easeType = easeIn;
			CurrentTween.playForward();
		}

		protected virtual void StopTween()
		{
			float elapsedTime = CurrentTween.totalElapsedTime;
			CurrentTween.easeType = easeOut;
			CurrentTween.playBackwards();
		}

		protected virtual void OnReturnedToPool()
		{
			CurrentTween.restart(true);
			CurrentTween.pause();
			CurrentTween.goTo(0f, true);
		}
	}
}
