// The event bus: listeners by event type, pooled events sent to them.
using System;
using System.Collections.Generic;
using elbeRo.EventSystems;
using elbeRo.EventSystems.Events;
using UnityEngine;
using Xunit;
using EventSystem = elbeRo.EventSystems.EventSystem;

namespace elbeRo.Tests
{
	/// <summary>
	/// Checks the EventSystem singleton: each event type reaches the listeners added for it, sent
	/// events are cleared and reused, and removed listeners hear nothing.
	/// </summary>
	public class EventBusTests : EngineTest
	{
		// Sends one event of type T through a listener added for it; returns what the listener read.
		static string Send<T>(Action<T> init, Func<T, string> read) where T : GameEvent, new()
		{
			// The listener is removed right after the send, so calls to this helper leave no
			// listeners behind in the shared instance.
			string seen = null;
			EventSystem.EventDelegate<T> listener = e => seen = read(e);
			EventSystem.Instance.AddListener(listener);
			EventSystem.Instance.SendEvent(init);
			EventSystem.Instance.RemoveListener(listener);
			return seen;
		}

		[Fact]
		public void EachEventReachesItsListener()
		{
			Assert.Equal("a True True", Send<AchievementEvent>(e => { e.AchievementId = "a"; e.Completed = true; e.ShouldDisplayNotification = true; },
				e => e.AchievementId + " " + e.Completed + " " + e.ShouldDisplayNotification));
			// A null initializer is accepted; the event is sent without any setup.
			Assert.Equal("quit", Send<ApplicationQuitEvent>(null, e => "quit"));
			Assert.Equal("resolution", Send<ResolutionEvent>(null, e => "resolution"));
			Assert.Equal("iap", Send<UpdateIAPItemsEvent>(null, e => "iap"));
			Assert.Equal("ReachableViaCarrierDataNetwork", Send<NetworkReachabilityEvent>(e => e.Reachability = NetworkReachability.ReachableViaCarrierDataNetwork, e => e.Reachability.ToString()));
			Assert.Equal("True", Send<ApplicationPauseEvent>(e => e.IsPaused = true, e => e.IsPaused.ToString()));
			Assert.Equal("True", Send<GamePauseEvent>(e => e.Paused = true, e => e.Paused.ToString()));
			Assert.Equal("volume", Send<PlayerPrefsEvent>(e => e.Key = "volume", e => e.Key));
		}

		[Fact]
		public void SentEventsGoBackToThePoolCleared()
		{
			var seen = new List<PlayerPrefsEvent>();
			EventSystem.EventDelegate<PlayerPrefsEvent> listener = e => seen.Add(e);
			EventSystem.Instance.AddListener(listener);
			EventSystem.Instance.SendEvent<PlayerPrefsEvent>(e => e.Key = "first");
			// By the time SendEvent returns, the event's Key is null again, so the event is
			// cleared after its listeners have run.
			Assert.Null(seen[0].Key);
			EventSystem.Instance.SendEvent<PlayerPrefsEvent>(e => e.Key = "second");
			EventSystem.Instance.RemoveListener(listener);
			// The second send hands out the same instance, taken back from the pool.
			Assert.Same(seen[0], seen[1]);
		}

		[Fact]
		public void RemovedListenersHearNothingAndRoutingIsByExactType()
		{
			var heard = new List<string>();
			EventSystem.EventDelegate<GamePauseEvent> one = e => heard.Add("one");
			EventSystem.EventDelegate<GamePauseEvent> two = e => heard.Add("two");
			// A listener for the base GameEvent type hears no GamePauseEvent, since routing
			// matches the exact type.
			EventSystem.EventDelegate<GameEvent> any = e => heard.Add("any");
			EventSystem.Instance.AddListener(one);
			EventSystem.Instance.AddListener(two);
			EventSystem.Instance.AddListener(any);

			EventSystem.Instance.SendEvent<GamePauseEvent>();
			EventSystem.Instance.RemoveListener(one);
			EventSystem.Instance.SendEvent<GamePauseEvent>();
			EventSystem.Instance.RemoveListener(two);
			// Removing a listener that is already gone has no effect and throws nothing.
			EventSystem.Instance.RemoveListener(two);
			EventSystem.Instance.SendEvent<GamePauseEvent>();
			EventSystem.Instance.RemoveListener(any);

			// one hears the first send, two hears the first and second, and any hears none.
			Assert.Equal(new[] { "one", "two", "two" }, heard);
		}
	}
}
