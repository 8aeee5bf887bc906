/*
 * Base for actions that play a GoKit tween while their state is active. Subclasses build the tween
 * in CreateTween, normally from Duration and CreateTweenConfig. The base creates it lazily once,
 * keeps it registered with Go and replays it from the start on every state entry. When it
 * completes, the optional finished trigger is raised.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
	public abstract class AbstractGoKitAction : SerializedAction, IStateMachineAction
	{

		[SerializeField]
		private FloatParameter duration = 1f;

		[SerializeField]
		private FloatParameter delay = 0f;

		[SerializeField]
		private GoUpdateType updateMode;

		[SerializeField]
		private GoEaseType easeType;

		[SerializeField]
		private bool pauseOnExit;

		[SerializeField]
		private bool from;

		[SerializeField]
		private GoLoopType loopType;
        
		[SerializeField]
		private int iterations = 1;
        
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
		private TriggerParameter finishedTrigger;

		/// <summary>
		/// The single tween reused across entries; read only through CurrentTween so it is created,
		/// paused and registered first.
		/// </summary>
		private GoTween currentTweenDoNotUseDirectly;



		protected abstract GoTween CreateTween();


		private GoTween CurrentTween
		{
			get
			{
				if (currentTweenDoNotUseDirectly == null)
				{
					currentTweenDoNotUseDirectly = CreateTween();
					// Paused, and kept after completion, so Go does not drop it and goToAndPlay
					// can replay it on later entries.
					currentTweenDoNotUseDirectly.pause();
					currentTweenDoNotUseDirectly.autoRemoveOnComplete = false;

					Go.addTween(currentTweenDoNotUseDirectly);
				}

				return currentTweenDoNotUseDirectly;
			}
		}





		protected float Duration
		{
			get
			{
				return duration;
			}
		}


		public override void OnStateEnter()
		{
			base.OnStateEnter();

			CurrentTween.setOnCompleteHandler(tween =>
			{
				OnTriggerFinish();
			});
			
			// Rewinds to zero and plays, restarting even if a previous run was unfinished.
			CurrentTween.goToAndPlay(0f);
		}


		public override void OnStateExit()
		{
			if (pauseOnExit)
			{
				CurrentTween.pause();
			}

			base.OnStateExit();
		}


		protected GoTweenConfig CreateTweenConfig()
		{
			var config = new GoTweenConfig()
				.setDelay(delay)
				.setUpdateType(updateMode)
				.setIterations(iterations)
				.setEaseType(easeType);
			config.loopType = loopType;
			if (from)
			{
				config.setIsFrom();
			}

			return config;
		}


		protected void OnTriggerFinish()
		{
			// An unassigned optional trigger is skipped instead of being set.
			if (finishedTrigger.Parameter)
			{
				finishedTrigger.Value = true;
			}
		}
	}
}
