/*
 * Animates a number from a start value toward a target in real time and passes each frame's value
 * to onUpdate. The public starters take either a speed in units per second or a duration that they
 * turn into a speed. They then wrap one of two iterators in Coroutine.Create. Each iterator waits
 * for the delay, calls onStart, lerps once per frame and then calls onComplete.
 */
using System;
using System.Collections;
using UnityEngine;
using elbeRo.General;
using Coroutine = elbeRo.General.Coroutine;

namespace elbeRo.Utilities
{
	public static class CounterUtility
	{
		public static Coroutine StartCountUp(int value, int target, float speed, float delay = 0.0f, Action<int> onUpdate = null, Action onStart = null, Action onComplete = null)
		{
			return Coroutine.Create(StartIntCountUpInternal(value, target, speed, delay, onUpdate, onStart, onComplete));
		}

		public static Coroutine StartFloatCountUp(float value, float target, float speed, float delay = 0.0f, Action<float> onUpdate = null, Action onStart = null, Action onComplete = null)
		{
			return Coroutine.Create(StartFloatCountInternal(value, target, speed, delay, onUpdate, onStart, onComplete));
		}

		public static Coroutine StartCountUpTime(int value, int target, float time, float delay = 0.0f, Action<int> onUpdate = null, Action onStart = null, Action onComplete = null)
		{
			// Turns a duration into a speed: counting from 0 to 100 in 2 seconds gives 50 units
			// per second, which the iterator turns back into 2 seconds.
			float speed = Mathf.Abs(target - value) / time;
			return Coroutine.Create(StartIntCountUpInternal(value, target, speed, delay, onUpdate, onStart, onComplete));
		}

		public static Coroutine StartFloatCountUpByTime(float value, float target, float time, float delay = 0.0f, Action<float> onUpdate = null, Action onStart = null, Action onComplete = null)
		{
			float speed = Mathf.Abs(target - value) / time;
			return Coroutine.Create(StartFloatCountInternal(value, target, speed, delay, onUpdate, onStart, onComplete));
		}

		private static IEnumerator StartIntCountUpInternal(int value, int target, float speed, float delay = 0.0f, Action<int> onUpdate = null, Action onStart = null, Action onComplete = null)
		{
			yield return new WaitForSeconds(delay);

			if(onStart != null)
			{
				onStart();
			}

			float orgValue = value;
			// Abs lets target be below value, so this also counts down. With a positive speed and
			// value equal to target, totalTime is 0, so the loop is skipped and only onStart and
			// onComplete run.
			float totalTime = Mathf.Abs(target - value) / speed;
			float counter = 0.0f;

			while(counter < totalTime)
			{
				// Unscaled time keeps the count running when Time.timeScale is changed or set to
				// 0.
				counter += Time.unscaledDeltaTime;
				value = Mathf.RoundToInt(Mathf.Lerp(orgValue, target, Mathf.Clamp01(counter / totalTime)));

				if(onUpdate != null)
				{
					onUpdate(value);
				}

				// Rounding can reach the target early. Counting from 0 to 10 over 1 second gives
				// 9.6 at 0.96 s, which rounds to 10 and ends the loop.
				if(value == target)
				{
					break;
				}

				yield return null;
			}

			if(onComplete != null)
			{
				onComplete();
			}
		}

		private static IEnumerator StartFloatCountInternal(float value, float target, float speed, float delay = 0.0f, Action<float> onUpdate = null, Action onStart = null, Action onComplete = null)
		{
			yield return new WaitForSeconds(delay);
			
			if(onStart != null)
			{
				onStart();
			}
			
			float orgValue = value;
			float totalTime = Mathf.Abs(target - value) / speed;
			float counter = 0.0f;
			
			while(counter < totalTime)
			{
				counter += Time.unscaledDeltaTime;
				// Clamp01 caps the fraction at 1, so the last update is exactly target even when
				// counter overshoots totalTime.
				value = Mathf.Lerp(orgValue, target, Mathf.Clamp01(counter / totalTime));
				
				if(onUpdate != null)
				{
					onUpdate(value);
				}

				yield return null;
			}
			
			if(onComplete != null)
			{
				onComplete();
			}
		}
	}
}
