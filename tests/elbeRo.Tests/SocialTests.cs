// Achievements and leaderboards through the editor manager and through the Social stand-ins (GPGS, Game Center).
using System;
using System.Collections.Generic;
using elbeRo.Platform.Social;
using elbeRo.Platform.Social.Achievements;
using GooglePlayGames;
using Start;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;
using IAchievement = elbeRo.Platform.Social.Achievements.IAchievement;

namespace elbeRo.Tests
{
	public class SocialTests : EngineTest
	{
		// The game's part: its achievements as SerializedAchievement assets, reported through a social manager.
		sealed class Game : IAchievementsManager
		{
			/// <summary>
			/// Set by Start, or assigned directly when a test reports before the manager is
			/// initialized.
			/// </summary>
			public ISocialManager Social;
			/// <summary>
			/// Records each callback and event in order, so the tests can compare the exact
			/// sequence.
			/// </summary>
			public readonly List<string> Heard = new List<string>();

			public Game(params string[] ids)
			{
				// Each id becomes a SerializedAchievement asset with its id field set; Set returns
				// the asset, which is why it can be cast and kept.
				Achievements = Array.ConvertAll(ids, id => (IAchievement)AssetBuilder.Set(ScriptableObject.CreateInstance<SerializedAchievement>(), "id", id));
			}

			public IAchievement[] Achievements { get; }

			/// <summary>
			/// Unlocked means a progress of 100 or more; for an id with no match Array.Find returns
			/// null and reading Progress throws.
			/// </summary>
			public bool HasUnlockedAchievement(string achievementId) => GetAchievement(a => a.AchievementsId == achievementId).Progress >= 100f;

			public IAchievement GetAchievement(Predicate<IAchievement> predicate) => Array.Find(Achievements, predicate);

			public void ReportAchievement(string id, float percentCompleted, bool displayNotification = true)
			{
				IAchievement achievement = GetAchievement(a => a.AchievementsId == id);
				// Progress is stored and the report marked pending before the call, so a report
				// that never calls back stays pending.
				achievement.Progress = percentCompleted;
				achievement.IsReportPending = true;
				// The platform gets the report id rather than the game's id, and the callback
				// clears pending only on success.
				Social.ReportAchievementProgress(achievement.AchievementsReportId, percentCompleted, displayNotification,
					(success, reportId, progress, notify) => achievement.IsReportPending = !success);
			}

			// Starts the manager for this game and writes down the events it raises.
			public T Start<T>(T manager, SocialSettings settings) where T : ISocialManager
			{
				Social = manager;
				// The handlers are attached before Initialize so that the events raised during
				// sign-in are recorded too.
				manager.OnAuthenticated += () => Heard.Add("authenticated");
				manager.OnAuthenticationFailed += () => Heard.Add("failed");
				manager.OnAchievementsLoaded += () => Heard.Add("loaded");
				manager.OnAchievementReported += id => Heard.Add("reported " + id);
				// The sign-in callback is recorded with its result, and the tests expect it ahead
				// of the events.
				manager.Initialize(this, settings, success => Heard.Add("signed in " + success));
				return manager;
			}
		}

		[Fact]
		public void EditorManagerAuthenticatesReportsKeepsProgressAndResets()
		{
			var game = new Game("first", "second");
			var manager = game.Start(new EditorSocialPlatformManager(), new SocialSettings { showDefaultAchievementsPopup = true });
			Assert.True(manager.IsUserAuthenticated);
			Assert.True(manager.ShowDefaultAchievementPopup);
			// The manager lists the game's two achievements.
			Assert.Equal(2, manager.Achievements.Length);

			game.ReportAchievement("first", 100f);
			game.ReportAchievement("second", 40f);
			Assert.Equal(new[] { "signed in True", "authenticated", "loaded", "reported first", "reported second" }, game.Heard);
			Assert.True(manager.IsAchievementCompleted("first"));
			Assert.False(manager.IsAchievementCompleted("second"));
			Assert.True(game.HasUnlockedAchievement("first"));
			Assert.False(game.Achievements[0].IsReportPending);
			// Reported progress is stored in PlayerPrefs under AchievementProgress followed by the
			// id.
			Assert.Equal(40f, PlayerPrefs.GetFloat("AchievementProgress" + "second"));

			// A new session loads what was reported.
			var next = new Game("first", "second");
			// A new manager for a new game reads the stored progress during Initialize.
			var again = next.Start(new EditorSocialPlatformManager(), new SocialSettings());
			Assert.True(again.IsAchievementCompleted("first"));
			// percentCompleted is a double, so the expected value is 40.0.
			Assert.Equal(40.0, again.GetAchievement("second").percentCompleted);

			again.ResetAchievements();
			Assert.False(again.IsAchievementCompleted("first"));
			Assert.Equal(0f, next.Achievements[0].Progress);
			// Reset clears the manager's state, the game's progress and the stored key.
			Assert.False(PlayerPrefs.HasKey("AchievementProgress" + "second"));

			// The editor has no leaderboards; its screens are the active platform's.
			bool? scored = null;
			again.ReportScore(10, "board", ok => scored = ok);
			// No callback comes for a score report, so scored stays null.
			Assert.Null(scored);
			again.ShowDefaultAchievementUI();
			again.ShowDefaultLeaderboardUI();
			// The UI calls go to Social.Active, here the Local platform, which counts them.
			Assert.Equal(1, ((Local)UnityEngine.Social.Active).achievementsUIShown);
			Assert.Equal(1, ((Local)UnityEngine.Social.Active).leaderboardUIShown);
		}

		[Fact]
		public void GooglePlayGamesManagerActivatesThePlatformAndReportsToIt()
		{
			var game = new Game("first");
			var manager = game.Start(new GPGSSocialPlatformManager(), new SocialSettings());
			// Initialize makes PlayGamesPlatform the active social platform.
			var platform = Assert.IsType<PlayGamesPlatform>(UnityEngine.Social.Active);
			Assert.True(manager.IsUserAuthenticated);
			Assert.Empty(manager.Achievements);

			game.ReportAchievement("first", 100f);
			bool? scored = null;
			manager.ReportScore(42, "board", ok => scored = ok);
			manager.ShowDefaultAchievementUI();
			manager.ShowDefaultLeaderboardUI();

			// With this manager, loaded is heard twice before the report.
			Assert.Equal(new[] { "signed in True", "authenticated", "loaded", "loaded", "reported first" }, game.Heard);
			Assert.True(manager.IsAchievementCompleted("first"));
			Assert.False(game.Achievements[0].IsReportPending);
			Assert.True(scored);
			// The platform keeps the score per board, 42 for board.
			Assert.Equal(42, platform.scores["board"]);
			Assert.Equal(1, platform.achievementsUIShown);
			Assert.Equal(1, platform.leaderboardUIShown);
		}

		[Fact]
		public void GameCenterReportsOnlyOnceSignedInAndCompletesAtOneHundred()
		{
			var platform = new GameCenterPlatform();
			// Social.Active is set by hand and the manager is given to the game without Start, so
			// reporting before sign-in can be tested.
			UnityEngine.Social.Active = platform;
			var game = new Game("first");
			var manager = new GameCenterAchievements();
			game.Social = manager;

			bool? scored = null;
			manager.ReportScore(5, "board", ok => scored = ok);
			game.ReportAchievement("first", 100f);
			Assert.False(scored);
			Assert.True(game.Achievements[0].IsReportPending);
			// Before sign-in, the score fails, the achievement stays pending and nothing is
			// complete.
			Assert.False(manager.IsAchievementCompleted("first"));

			game.Start(manager, new GameCenterSettings());
			game.ReportAchievement("first", 99.9f);
			// 99.9 is below 100, so the achievement is not complete yet.
			Assert.False(manager.IsAchievementCompleted("first"));
			game.ReportAchievement("first", 100f);
			manager.ReportScore(7, "board", ok => scored = ok);
			Assert.True(manager.IsAchievementCompleted("first"));
			Assert.False(game.Achievements[0].IsReportPending);
			Assert.True(scored);
			Assert.Equal(7, platform.scores["board"]);

			Assert.False(manager.HasDefaultAchievementsBanner);
			SystemInfo.operatingSystem = "iPhone OS 9.3.2";
			// The default banner follows SystemInfo.operatingSystem: it is off for the starting
			// value and on for this iPhone OS string.
			Assert.True(manager.HasDefaultAchievementsBanner);
		}
	}
}
